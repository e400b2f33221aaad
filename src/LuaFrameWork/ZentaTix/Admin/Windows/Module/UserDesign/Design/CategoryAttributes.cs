/*
 * Category attribute whose shown name comes from the Strings resources, looked up by the key given
 * to the constructor.
 */
using System;
using System.Text;
using System.Resources;
using System.ComponentModel;
using StrategyStudio.UserDesign.Language;
namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
  public  class CategoryAttributes : CategoryAttribute
    {

        private String m_Category = "";


        public CategoryAttributes(String Categrory)
        {
            this.m_Category = Categrory;
        }

        protected override String GetLocalizedString(String value)
        {
            System.Resources.ResourceManager resourceMan = StrategyStudio.UserDesign.Language.Strings.ResourceManager;
            // Ignores the value passed in and looks up the stored key instead, and GetString
            // returns null when no resource has that key.
            return resourceMan.GetString(this.m_Category);
        }

  }

}
