// Stand-in for DevExpress reporting (DevExpress.XtraReports.UI collections): the controls, bands,
// rows and cells a report element holds, in the order added.
using System.Collections.ObjectModel;

namespace DevExpress.XtraReports.UI
{
    public class XRCollection<T> : Collection<T> where T : XRControl
    {
        private readonly XRControl owner;

        internal XRCollection(XRControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(params T[] items)
        {
            foreach (var item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
        }
    }

    public class XRControlCollection : XRCollection<XRControl>
    {
        internal XRControlCollection(XRControl owner) : base(owner)
        {
        }
    }

    public class BandCollection : XRCollection<Band>
    {
        internal BandCollection(XRControl owner) : base(owner)
        {
        }
    }

    public class SubBandCollection : XRCollection<SubBand>
    {
        internal SubBandCollection(XRControl owner) : base(owner)
        {
        }
    }

    public class XRTableRowCollection : XRCollection<XRTableRow>
    {
        internal XRTableRowCollection(XRControl owner) : base(owner)
        {
        }
    }

    public class XRTableCellCollection : XRCollection<XRTableCell>
    {
        internal XRTableCellCollection(XRControl owner) : base(owner)
        {
        }
    }
}
