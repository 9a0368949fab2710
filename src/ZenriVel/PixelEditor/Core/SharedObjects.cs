using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ZenriVel.DotNetShared;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// The settings file shared by every open sequence: one root element holding the element of each
    /// registered collection (previews, palettes, the effect generator's settings, recent files).
    /// </summary>
    public static class SharedObjects
    {
        private const string RootName = "SelroVoData";
        private static readonly List<ISharedCollection> m_collections = new List<ISharedCollection>();

        public static readonly PreviewCollection previews = new PreviewCollection();
        public static readonly PaletteCollection palettes = new PaletteCollection();

        static SharedObjects()
        {
            SaveSettings = true;
        }

        /// <summary>The full path of the settings file.</summary>
        public static string SharedXmlFileName { get; set; }

        /// <summary>False stops Save from writing (the user chose to leave a broken file alone).</summary>
        public static bool SaveSettings { get; set; }

        /// <summary>Registers a collection to be loaded and saved; it replaces one of the same XmlName.</summary>
        public static void AddCollection(ISharedCollection collection)
        {
            m_collections.RemoveAll(c => c.XmlName == collection.XmlName);
            m_collections.Add(collection);
        }

        /// <summary>
        /// Reads every registered collection from the file. False when there is no file yet; a file
        /// that cannot be read throws.
        /// </summary>
        public static bool Load()
        {
            if (!File.Exists(SharedXmlFileName))
            {
                return false;
            }
            XElement root = XDocument.Load(SharedXmlFileName).Root;
            if (root == null || root.Name != RootName)
            {
                throw new InvalidDataException(SharedXmlFileName + " is not a Pixel Editor settings file");
            }
            foreach (ISharedCollection c in m_collections)
            {
                c.FromXml(root.Element(c.XmlName));
            }
            return true;
        }

        public static void Save()
        {
            if (!SaveSettings)
            {
                return;
            }
            var root = new XElement(RootName, m_collections.Select(c => c.ToXml()));
            new XDocument(root).Save(SharedXmlFileName);
        }

        /// <summary>
        /// Renames the settings file aside, empties every collection to start afresh, and returns
        /// the path the old file was moved to.
        /// </summary>
        public static string Reset()
        {
            string backupPath = SharedXmlFileName + "." + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".bak";
            File.Move(SharedXmlFileName, backupPath);
            foreach (ISharedCollection c in m_collections)
            {
                c.FromXml(null);
            }
            return backupPath;
        }
    }
}
