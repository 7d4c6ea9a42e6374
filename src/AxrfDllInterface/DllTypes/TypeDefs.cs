using System;

// Make namespace for linking so doxygen will name and document the class
namespace AxrfDllInterface.DllTypes
{
    /// <summary>
    /// Call back handles as required by AxrfDll.AXRF_Initialise
    /// </summary>
    public struct CallBackHandles
    {
        /// <summary>
        /// progress of boot up
        /// </summary>
        public ProgressStateCallbackFunction ProgressStateFunc;
        /// <summary>
        /// response to dialog
        /// </summary>
        public DialogResponseCallbackFunction DialogResponseFunc;
    };
    /// <summary>
    /// Complex number i.e. with real and imaginary components
    /// </summary>
    public struct ComplexNumber
    {
        /// <summary>
        /// real component
        /// </summary>
        public double real;
        /// <summary>
        /// imaginary component
        /// </summary>
        public double imaginary;
    };

    /// <summary>
    /// Dialog response call function type
    /// </summary>
    /// <param name="title">title for dialogue</param>
    /// <param name="message">message in dialogue</param>
    /// <returns>Status. 0 is success.</returns>
    public delegate int DialogResponseCallbackFunction(string title, string message);
    /// <summary>
    /// Progress state callback function type
    /// </summary>
    /// <param name="completed">how many steps are completed so far</param>
    /// <param name="total">total number of steps in task</param>
    /// <returns>Status. 0 is success.</returns>
    public delegate int ProgressStateCallbackFunction(int completed, int total);
    /// <summary>
    /// Arguments are modules then booted count, the opposite of ProgressStateCallbackFunction's
    /// completed-then-total order.
    /// </summary>
    public delegate void ProgressStateCallbackFunctionTev(int numberOfModules, int numberBooted);

    /// <summary>
    /// S parameter structure for AclStandardsData.
    /// _PM and THRU fields must have measured data prior to calibration.
    /// _FLAG indicates if s-params where measured
    /// All data must be in Log_Polar format
    /// </summary>
    public struct AclSParameterData
    {
        /// <summary>
        /// S11 value
        /// </summary>
        public ComplexNumber s11;
        /// <summary>
        /// S21 value
        /// </summary>
        public ComplexNumber s21;
        /// <summary>
        /// S12 value
        /// </summary>
        public ComplexNumber s12;
        /// <summary>
        /// S22 value
        /// </summary>
        public ComplexNumber s22;
    };

       /// <summary>
    /// Calibration data for each measurment path.
    /// </summary>
    public struct AclStandardsData
    {
        /// <summary>
        /// Flag, true indicates standard has been measured.
        /// </summary>
        public int FLAG;
       /// <summary>
        /// Complex S11 reference value for a load.
        /// </summary>
        public ComplexNumber LOAD;
       /// <summary>
        /// Complex S11 reference value for an open.
        /// </summary>
        public ComplexNumber OPEN;
       /// <summary>
        /// Complex S11 reference value for a shorrt.
        /// </summary>
        public ComplexNumber SHORT;
        /// <summary>
        /// two Power meter reference values as encoded in the DLL header file.
        /// </summary>
        public AclSParameterData PM;
        /// <summary>
        /// Through reference value as encoded in the DLL header file.
        /// </summary>
        public AclSParameterData THRU;
    };
}
