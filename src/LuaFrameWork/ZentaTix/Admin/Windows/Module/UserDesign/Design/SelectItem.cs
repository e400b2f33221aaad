/*
 * Describes one selectable option of a field: its item and field ids, stored value, display text,
 * validity flag, state and project id. SelectItemCollection is a plain List of them. Because this
 * is a struct, every copy is independent, so an item fetched from the collection must be written
 * back after a change, e.g. var s = list[0]; s.ItemText = "x"; list[0] = s.
 */
using System;
using System.Collections.Generic;

using System.Drawing.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;





namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    [Serializable()]
    public struct SelectItem
    {
        private int itemID;
        private int itemValue;
        private string itemText;
        private bool isValid;
        private int fieldID;
        private ItemStates itemState;

        private int projectid;

        /// <summary>
        /// The first argument is the field id and the second the item id; all values are stored as
        /// given, unchecked.
        /// </summary>
        public SelectItem(int fielID, int itemID, int itemValue, string itemText, bool isValid,ItemStates state, int projectid)
        {
            this.itemID = itemID;
            this.itemValue = itemValue;
            this.itemText = itemText;
            this.isValid = isValid;
            this.fieldID = fielID;
            itemState = state;
            this.projectid = projectid;
        }

        public int ItemID
        {
            get { return itemID; }
            set { itemID = value; }
        }
        public int FieldID
        {
            get { return fieldID; }
            set { fieldID = value; }
        }
        public ItemStates ItemState
        {
            get { return itemState; }
            set { itemState = value; }
        }

        public int ItemValue
        {
            get { return itemValue; }
            set { itemValue = value; }
        }

        public string ItemText
        {
            get { return itemText; }
            set { itemText = value; }
        }

        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        public int ProjectID
        {
            get { return projectid; }
            set { projectid = value; } 
        }
    }


    [Serializable()]
    public class SelectItemCollection : List<SelectItem>
    {
    }

}
