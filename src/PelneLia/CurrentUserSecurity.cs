using System;
using System.Security.Principal;
using System.Security.AccessControl;
using System.IO;

namespace PelneLia
{
    public class CurrentUserSecurity
    {
        private WindowsIdentity currentUser;
        private WindowsPrincipal currentPrincipal;

        public CurrentUserSecurity()
        {
            currentUser = WindowsIdentity.GetCurrent();
            currentPrincipal = new WindowsPrincipal(currentUser);
        }

        public static bool IsWritable(FileInfo path)
        {
            if (path.Exists)
            {
                // An existing file is judged only by its ReadOnly and Offline attributes; ACLs are
                // not consulted.
                return (path.Attributes & (FileAttributes.ReadOnly | FileAttributes.Offline)) == 0;
            }
            // A missing file is judged by whether its directory is writable, or could be created.
            return IsWritable(new DirectoryInfo(path.DirectoryName));
        }

        public static bool IsWritable(DirectoryInfo path)
        {
            if (path.Exists)
            {
                return true; // assume writable
            }
            else
            {
                // See if the nearest existing ancestor is writable, so the missing ones can be created.
                // Assumes that permissions are same for both parent and child directory.
                return (path.Parent != null) && IsWritable(path.Parent);
            }
        }

        public bool HasAccess(DirectoryInfo directory, FileSystemRights right)
        {
            AuthorizationRuleCollection rules;
            try
            {
                // Getting security control of the directory using GetAccessControl() method
                rules = directory.GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
            }
            catch (PlatformNotSupportedException)
            {
                // A platform without ACLs is judged by the directory's own writability.
                return IsWritable(directory);
            }
            return HasFileOrDirectoryAccess(right, rules);
        }

        public bool HasAccess(FileInfo file, FileSystemRights right)
        {
            // Getting security control of the file using GetAccessControl() method
            AuthorizationRuleCollection rules = file.GetAccessControl().GetAccessRules(true,
                                                                    true, typeof(SecurityIdentifier));
            return HasFileOrDirectoryAccess(right, rules);
        }

        /// <summary>
        /// A non-inherited deny of any requested bit returns false at once. Explicit allow beats inherited
        /// deny, and an inherited allow counts only without an inherited deny. Rules for other
        /// identities are skipped.
        /// </summary>
        private bool HasFileOrDirectoryAccess(FileSystemRights right, AuthorizationRuleCollection acl)
        {
            bool allow = false;
            bool inheritedAllow = false;
            bool inheritedDeny = false;
            for (int i = 0; i < acl.Count; i++)
            {
                FileSystemAccessRule currentRule = (FileSystemAccessRule)acl[i];
                if (!currentUser.User.Equals(currentRule.IdentityReference) &&
                                !currentPrincipal.IsInRole((SecurityIdentifier)currentRule.IdentityReference))
                {
                    continue;
                }
                if (currentRule.AccessControlType.Equals(AccessControlType.Deny))
                {
                    // A deny rule counts if it covers any bit of the requested right.
                    if ((currentRule.FileSystemRights & right) != 0)
                    {
                        if (currentRule.IsInherited) inheritedDeny = true;
                        else return false;
                    }
                }
                else if (currentRule.AccessControlType.Equals(AccessControlType.Allow))
                {
                    if ((currentRule.FileSystemRights & right) == right)
                    {
                        if (currentRule.IsInherited) inheritedAllow = true;
                        else allow = true;
                    }
                }
            }
            if (allow) return true;
            return (inheritedAllow && !inheritedDeny);
        }
    }
}
