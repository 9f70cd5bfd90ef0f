/*
 * Holds the items of a Bar and accepts only BarItem objects, recording this collection as each
 * item's owner. AddHandlers sets the owner and ReleaseHandler clears it. GetItemType and
 * CreateItem map between an item and a type string, and ButtonBarItem is the only type either
 * recognizes.
 */
#region NameSpaces
using System;
using System.ComponentModel;
using Syncfusion.Collections.Web;
#endregion

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public class BarItemCollection:Collection
    {
        private Bar owner;

        [Description("Returns a Bar derived object to which the bar item collection belongs.")]
        public Bar Owner
        {
            get { return owner; }
        }

        /// <summary>
        /// Leaves owner null, so Owner returns null for a collection built this way.
        /// </summary>
        protected BarItemCollection()
        {

        }

        public BarItemCollection(Bar owner)
        {
            this.owner = owner;
        }

        protected override void AddHandlers(object item)
        {
            BarItem barItem = item as BarItem;
            // A non-BarItem is rejected here, before its owner is set or the base handlers run.
            if (barItem == null)
                throw new ArgumentException("BarItemCollection can only take items of type BarItem.", "item");

            // The owner is set before base.AddHandlers runs.
            barItem.SetOwner(this);
            base.AddHandlers(item);
        }

        protected override void ReleaseHandler(object item)
        {
            BarItem barItem = item as BarItem;
            barItem.SetOwner(null);
            base.ReleaseHandler(item);
        }

        protected override string GetItemType(object item)
        {
            if (item is ButtonBarItem)
                return "ButtonBarItem";

            // Any item that is not a ButtonBarItem throws here.
            throw new NotSupportedException("A baritem type other than ButtonBarItem or StatusBarSection was found.");
        }

        protected override object CreateItem(string itemType)
        {
            BarItem barItem = null;
            // Only the exact string "ButtonBarItem" produces an item.
            if (itemType == "ButtonBarItem")
                barItem = Activator.CreateInstance(typeof(ButtonBarItem)) as BarItem;

            barItem.SetOwner(this);
            return barItem;
        }
    }
}
