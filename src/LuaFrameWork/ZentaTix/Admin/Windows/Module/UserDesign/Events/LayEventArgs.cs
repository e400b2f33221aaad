/*
 * Event data carrying a single Lay, set in the constructor and replaceable through the Lay
 * property.
 */
using System;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Events
{
    [Serializable]
   public  class LayEventArgs : EventArgs
    {
       private Lay lay;
       public Lay Lay
       {
           get { return lay; }
           set { lay = value; }
       }

       public LayEventArgs(Lay lay)
       {
           this.lay = lay;
       }
    }
}
