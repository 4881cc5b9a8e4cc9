// Stand-in for the MapWindow legend control (LegendControl.Legend) that frmLegend holds. It draws nothing:
// it keeps the groups by name and adds layers to the map it is bound to, returning the map's layer handles.
using System.Collections.Generic;
using System.Windows.Forms;

namespace LegendControl
{
    public class Legend : UserControl
    {
        public AxMapWinGIS.AxMap Map { get; set; }
        public LegendGroups Groups { get; }
        public LegendLayers Layers { get; }

        public Legend()
        {
            Groups = new LegendGroups();
            Layers = new LegendLayers(this);
        }

        public class LegendGroups
        {
            readonly List<string> names = new List<string>();
            public int Count => names.Count;
            /// <summary>Adds a group; returns its handle (its index).</summary>
            public int Add(string name) { names.Add(name); return names.Count - 1; }
        }

        public class LegendLayers
        {
            readonly Legend owner;
            internal LegendLayers(Legend legend) { owner = legend; }
            /// <summary>Adds the Shapefile/Image to the map; returns the map's layer handle (-1 without a map).</summary>
            public int Add(object layerObject, bool visible) => owner.Map == null ? -1 : owner.Map.AddLayer(layerObject, visible);
        }
    }
}
