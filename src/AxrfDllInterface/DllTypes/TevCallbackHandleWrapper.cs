/*
 * Adapts a ProgressStateCallbackFunction to the ProgressStateCallbackFunctionTev shape by
 * forwarding (modules, booted) as (booted, modules).
 */
namespace AxrfDllInterface.DllTypes
{
    public class TevCallbackHandleWrapper
    {
        private ProgressStateCallbackFunctionTev tevCallback;
        private ProgressStateCallbackFunction afCallback;
        private void UpdateFunction(int numberOfModules, int numberBooted)
        {
            afCallback(numberBooted, numberOfModules);
        }

        public TevCallbackHandleWrapper(ProgressStateCallbackFunction callback)
        {
            this.afCallback = callback;
            // Held in a field, so the delegate lives as long as this wrapper does.
            this.tevCallback = new ProgressStateCallbackFunctionTev(UpdateFunction);
        }

        public ProgressStateCallbackFunctionTev TevCallback
        {
            get { return tevCallback; }
        }
    }
}
