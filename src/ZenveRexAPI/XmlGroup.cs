namespace ZenveRexAPI
{
    /// <summary>
    /// An XML file loaded by NAPI.Resource.LoadXml or LoadConfig, read with the XmlDocument members.
    /// </summary>
    public class XmlGroup : System.Xml.XmlDocument
    {
    }
}
