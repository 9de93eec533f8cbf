namespace Honeywell.RALTERIX.AccuracyCalculator.Resources {
    
    
    /// <summary>
    ///   The template workbooks embedded by ExcelTemplate.resx, one a transmitter type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class ExcelTemplate {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Honeywell.RALTERIX.AccuracyCalculator.Resources.ExcelTemplate", typeof(ExcelTemplate).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static byte[] AccuracyCalculatorAP {
            get {
                return ((byte[])(ResourceManager.GetObject("AccuracyCalculatorAP")));
            }
        }
        
        internal static byte[] AccuracyCalculatorDP {
            get {
                return ((byte[])(ResourceManager.GetObject("AccuracyCalculatorDP")));
            }
        }
        
        internal static byte[] AccuracyCalculatorGP {
            get {
                return ((byte[])(ResourceManager.GetObject("AccuracyCalculatorGP")));
            }
        }
    }
}
