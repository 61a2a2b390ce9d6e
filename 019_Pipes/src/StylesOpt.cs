/*
 * Converts between names and ids for the drawing's layers, Civil styles, label sets, pressure
 * parts lists, surfaces and sites. Lookups read from the working database or from the active Civil
 * document's styles root. GetItems opens each id read-only in one transaction and takes its name
 * according to the object's kind. The name lists fill the settings tabs' combo boxes, and the
 * lookups by name turn saved settings back into ids.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System.Collections.Generic;
using System.Linq;
using static Pipes.MyClass;

namespace Pipes
{
    /// <summary>
    /// Lookups of the drawing's layers, styles, label sets, parts lists and surfaces by name, and the
    /// lists of their names for the settings tabs. A name the drawing lacks gives ObjectId.Null.
    /// </summary>
    class StylesOpt
    {
        public static ObjectId GetLayerIdFromName(string name)
        {
            Database db = HostApplicationServices.WorkingDatabase;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable layers = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                // Checks Has before indexing, so a missing name gives ObjectId.Null.
                ObjectId layerId = layers.Has(name) ? layers[name] : ObjectId.Null;
                tr.Commit();
                return layerId;
            }
        }

        public static ObjectId GetProfileStylesByName(string name)
        {
            return GetStyleByName(StylesRoot().ProfileStyles, name);
        }

        public static ObjectId GetProfileLabelsByName(string name)
        {
            return GetStyleByName(StylesRoot().LabelSetStyles.ProfileLabelSetStyles, name);
        }

        public static ObjectId GetProfileViewBandsStyleByName(string name)
        {
            return GetStyleByName(StylesRoot().ProfileViewBandSetStyles, name);
        }

        public static ObjectId GetProfileViewStyleByName(string name)
        {
            return GetStyleByName(StylesRoot().ProfileViewStyles, name);
        }

        //Lista de los catálogos (listas de piezas de presión) del dibujo
        public static ObjectId GetCatalogByName(string name)
        {
            // Looks up the name in the collection that Civil.GetPressurePartsListsExt returns for
            // the styles root.
            return GetStyleByName(Civil.GetPressurePartsListsExt(StylesRoot()), name);
        }

        public static ObjectId getSurfaceIdByName(string name)
        {
            // Opens every surface to read its name, then takes the first match, so duplicate names
            // resolve to the first in GetSurfaceIds order. With no match, FirstOrDefault gives
            // default(ObjectId), which is ObjectId.Null.
            return getSurfaces().Where(s => s.Name == name).Select(s => s.Id).FirstOrDefault();
        }

        public static List<ComboBoxItems> getSurfaces()
        {
            return GetItems(CivilApplication.ActiveDocument.GetSurfaceIds().Cast<ObjectId>());
        }

        public static List<ComboBoxItems> GetCatalog()
        {
            return GetItems(Civil.GetPressurePartsListsExt(StylesRoot()));
        }

        public static List<ComboBoxItems> GetLayers()
        {
            Database db = HostApplicationServices.WorkingDatabase;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable layers = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                tr.Commit();
                // Enumerating the layer table yields layer record ids, which GetItems names
                // through the SymbolTableRecord branch.
                return GetItems(layers);
            }
        }

        /// <summary>
        /// The first entry, with no name, stands for no site.
        /// </summary>
        public static List<ComboBoxItems> GetSites()
        {
            // Because this entry comes first, InitCombo's save-the-first-name step writes "" for
            // an unset site and keeps no site selected.
            List<ComboBoxItems> sites = new List<ComboBoxItems> { new ComboBoxItems { Id = ObjectId.Null, Name = "" } };
            sites.AddRange(GetItems(CivilApplication.ActiveDocument.GetSiteIds().Cast<ObjectId>()));
            return sites;
        }

        public static List<ComboBoxItems> GetAlignmentStyles()
        {
            return GetItems(StylesRoot().AlignmentStyles);
        }

        public static List<ComboBoxItems> GetAlignmentLabels()
        {
            return GetItems(StylesRoot().LabelSetStyles.AlignmentLabelSetStyles);
        }

        public static List<ComboBoxItems> GetProfileStyles()
        {
            return GetItems(StylesRoot().ProfileStyles);
        }

        public static List<ComboBoxItems> GetProfileLabels()
        {
            return GetItems(StylesRoot().LabelSetStyles.ProfileLabelSetStyles);
        }

        public static List<ComboBoxItems> GetProfileViewBands()
        {
            return GetItems(StylesRoot().ProfileViewBandSetStyles);
        }

        public static List<ComboBoxItems> GetProfileViewStyles()
        {
            return GetItems(StylesRoot().ProfileViewStyles);
        }

        private static StylesRoot StylesRoot()
        {
            return CivilApplication.ActiveDocument.Styles;
        }

        private static ObjectId GetStyleByName(StyleCollectionBase styles, string name)
        {
            // Contains is checked first so an unknown name returns ObjectId.Null.
            return styles.Contains(name) ? styles[name] : ObjectId.Null;
        }

        /// <summary>
        /// The name of each object with its id, in the order given.
        /// </summary>
        private static List<ComboBoxItems> GetItems(IEnumerable<ObjectId> ids)
        {
            List<ComboBoxItems> items = new List<ComboBoxItems>();
            using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in ids)
                {
                    DBObject obj = tr.GetObject(id, OpenMode.ForRead);
                    // Tests the object's kind in this order, and the first match supplies the
                    // name. An object of none of these kinds gets a null name.
                    string name = obj is StyleBase style ? style.Name
                        : obj is Autodesk.Civil.DatabaseServices.Entity entity ? entity.Name
                        : obj is SymbolTableRecord record ? record.Name
                        : (obj as Site)?.Name;
                    items.Add(new ComboBoxItems { Id = id, Name = name });
                }
                // The names are already copied, so committing here does not affect the returned
                // list.
                tr.Commit();
            }
            return items;
        }
    }
}
