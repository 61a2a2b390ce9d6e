/*
 * Creates Trimble layers on demand for drawing layer names and caches their serial numbers.
 * AddLayerInfo must record a name and its colour index before GetLayerIndex is asked for that
 * name. The first GetLayerIndex call for a name creates or reuses a layer in the Trimble
 * collection, and later calls return the cached serial number.
 */
using System.Collections.Generic;
using Trimble_Vce_Core = Trimble.Vce.Core.Components;

namespace Autodesk.Aecc.Trimble.Import
{
    class LayerManager
    {
        private Trimble_Vce_Core.LayerCollection m_TrimbleLayerCollection;
        private Dictionary<string, int> m_DrawingLayerInfo;
        private Dictionary<string, uint> m_CreatedLayers;

        public LayerManager(Trimble_Vce_Core.LayerCollection tlc)
        {
            m_TrimbleLayerCollection = tlc;
            m_DrawingLayerInfo = new Dictionary<string, int>();
            m_CreatedLayers = new Dictionary<string, uint>();
        }

        public void AddLayerInfo(string name, int colorIndex)
        {
            // Only the first colour recorded for a name is kept; later duplicates are ignored.
            if (!m_DrawingLayerInfo.ContainsKey(name))
                m_DrawingLayerInfo[name] = colorIndex;
        }

        /// <summary>
        /// Gets the layer index for the specified layer. If the layer does not exist, it is created.
        /// </summary>
        /// <param name="name">names of the layer to be check</param>
        /// <returns>the layer index</returns>
        public uint GetLayerIndex(string name)
        {
            // A name never passed to AddLayerInfo makes this indexer throw KeyNotFoundException.
            int colorIndex = m_DrawingLayerInfo[name];
            if (!m_CreatedLayers.ContainsKey(name))
                createLayer(name, colorIndex);

            return m_CreatedLayers[name];
        }

        private void createLayer(string name, int colorIndex)
        {
            // An existing layer with the same name is reused and a warning is logged. Its colour
            // is then overwritten with the drawing's colour.
            Trimble_Vce_Core.Layer layer = m_TrimbleLayerCollection.GetLayer(name);
            if (layer == null)
                layer = (Trimble_Vce_Core.Layer)m_TrimbleLayerCollection.Add(typeof(Trimble_Vce_Core.Layer).GUID);
            else
            {
                C3DImporter.ImportInfo.AddMessage(global::Trimble.Vce.Data.LogMessage.ReportMessageType.Warning,
                    string.Format(AeccTBCImportRes.AECC_TBCI_LAYER_EXISTS, name), 0);
            }

            layer.Name = name;
            layer.DefaultColor = global::Trimble.Vce.ForeignCad.DwgAux.ConvertToSymphonyColor(colorIndex);
            m_CreatedLayers[name] = layer.SerialNumber;

        }
    }
}
