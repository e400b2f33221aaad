/*
 * Records one property edit on a group of design objects so it can be undone and redone through
 * reflection. Redo writes NewValue and Undo writes OldValue into the property named PropertyName
 * on each target; Execute changes nothing.
 */
using System;
using System.Collections.Generic;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using System.Reflection;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Commands
{
    public class DesignPropertyChangedCommand : IBaseCommand
    {
        List<Object> targetObjects = new List<Object>();
        public List<Object> TargetObjects
        {
            get { return targetObjects; }
            set { targetObjects = value; }
        }
        string propertyName;

        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }
        object oldValue;

        public object OldValue
        {
            get { return oldValue; }
            set { oldValue = value; }
        }
        object newValue;

        public object NewValue
        {
            get { return newValue; }
            set { newValue = value; }
        }
        string tip;

        public string Tip
        {
            get { return tip; }
            set { tip = value; }
        }

        DesignBoard designBoard;

        public DesignBoard DesignBoard
        {
            get { return designBoard; }
            set { designBoard = value; }
        }


        #region ICommand 成员

        public void Execute()
        {
        }

        /// <summary>
        /// Every target gets the same OldValue: with PropertyName "Width", OldValue 100 and
        /// NewValue 200, Undo sets each target's Width to 100 and Redo sets it to 200.
        /// </summary>
        public void Undo()
        {
            foreach (Object targetObject in targetObjects)
            {
                // The lookup uses each object's runtime type, so targets of different classes can
                // share one command; a target without a public property of that name is skipped.
                PropertyInfo p = targetObject.GetType().GetProperty(propertyName);
                if (p != null)
                {
                    p.SetValue(targetObject, oldValue, null);
                } 
            }
        }

        public void Redo()
        {
            foreach (Object targetObject in targetObjects)
            {
                PropertyInfo p = targetObject.GetType().GetProperty(propertyName);
                if (p != null)
                {
                    p.SetValue(targetObject, newValue, null);
                }
            }
        }
        #endregion
    }
}
