using Autodesk.Revit.DB;

namespace net.zaltatec.revit.anglevalidation.data
{
    /// <summary>
    /// This provides a simple way for processing elements.
    /// </summary>
    public interface AngleProcessor
    {
        /// <summary>
        /// First test if the element is what the processor expects and only 
        /// get the angle if it tests positive.
        /// </summary>
        ElementWrapper GetElementWrapper(Element e);
    }
}
