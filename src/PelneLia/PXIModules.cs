/*
 * Gathers the modules reported by AXRFDevices.GetModuleInfo into a two-level map keyed first by
 * chassis id and then by slot id, with each entry wrapped in a PXIModule that copies the reported
 * fields. ScanForModules must run before the lookups return anything. Each scan rebuilds the map
 * from scratch. ChassisCount, ChassisIds, GetModules and GetModule only read that map.
 */
using System;
using System.Collections.Generic;
using AxrfDllInterface;

namespace PelneLia {
    public class PXIModules {
        /// <summary>
        /// When called scans for the modules in the chassis and updates them.  <code>PXIModules</code>
        /// </summary>
        public void ScanForModules() {
            // The map is emptied before the query, so a scan whose status is not Success leaves no
            // modules at all rather than the previous set.
            modules.Clear();
            List<AXRFDevices.ModuleInfo> moduleInfo = null;
            AxrfDllStatus status = AXRFDevices.GetModuleInfo(ref moduleInfo);
            if (status.Success) {
                foreach (AXRFDevices.ModuleInfo info in moduleInfo) {
                    if (!modules.ContainsKey(info.ChassisId)) {
                        modules.Add(info.ChassisId, new Dictionary<ushort, PXIModule>());
                    }
                    PXIModule module = new PXIModule(info);
                    // Dictionary.Add throws if two reported entries share both chassis and slot
                    // id.
                    modules[info.ChassisId].Add(info.SlotId, module);
                }
            }
        }

        /// <summary>
        /// Returns the number of chassis
        /// </summary>
        public int ChassisCount{
            get { return modules.Count; }
        }

        public List<ushort> ChassisIds{
            get { 
                // A new list is built from the keys, so changing it does not touch the module map.
                return new List<ushort>(modules.Keys); }
        }

        public Dictionary<ushort,PXIModule> GetModules(ushort chassis){
            // A known chassis returns the live inner dictionary. An unknown chassis gets a new
            // empty one that is not stored.
            if(modules.ContainsKey(chassis)){
                return modules[chassis];
            }
            return new Dictionary<ushort, PXIModule>();
        }

        public PXIModule GetModule(ushort chassis, ushort slot) {
            if (modules.ContainsKey(chassis) && modules[chassis].ContainsKey(slot)){
                return modules[chassis][slot];
            }
            // Null when either the chassis or the slot is absent, so callers must check before
            // use.
            return null;
        }

        public class PXIModule {
            private string model;
            private string resource;
            private ushort chassis;
            private ushort slot;
            private ModuleType type;

            public PXIModule(AXRFDevices.ModuleInfo moduleInfo){
                this.resource = moduleInfo.Resource;
                this.slot = moduleInfo.SlotId;
                this.chassis = moduleInfo.ChassisId;
                this.type = moduleInfo.Type;
                this.model = moduleInfo.Name;
            }

            public ushort Chassis{
                get { return chassis; }
            }

            public ushort Slot{
                get { return slot; }
            }

            public ModuleType Type{
                get { return type; }
            }

            public string Description{
                // For example, model "M", slot 3 and resource "R" give "M [Slot 3] R".
                get { return string.Format("{0} [Slot {1}] {2}", model, slot,resource); }
            }
        }

        private Dictionary<ushort, Dictionary<ushort, PXIModule>> modules = new Dictionary<ushort, Dictionary<ushort, PXIModule>>();
    }

}
