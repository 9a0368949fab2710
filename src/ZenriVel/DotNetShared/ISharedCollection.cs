using System.Xml.Linq;

namespace ZenriVel.DotNetShared
{
    /// <summary>
    /// One collection kept in the shared settings file (SharedObjects): it writes itself as one
    /// element and reads itself back from it.
    /// </summary>
    public interface ISharedCollection
    {
        /// <summary>The name of the collection's element in the settings file.</summary>
        string XmlName { get; }

        XElement ToXml();

        /// <summary>Replaces the contents with the element's; null (nothing saved yet) empties it.</summary>
        void FromXml(XElement element);
    }
}
