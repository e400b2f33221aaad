namespace StrategyStudio.UserDesign.Language {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("StrategyStudio.UserDesign.Language.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Action {
            get {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }
        
        internal static string Appearance {
            get {
                return ResourceManager.GetString("Appearance", resourceCulture);
            }
        }
        
        internal static string BackColor {
            get {
                return ResourceManager.GetString("BackColor", resourceCulture);
            }
        }
        
        internal static string Button {
            get {
                return ResourceManager.GetString("Button", resourceCulture);
            }
        }
        
        internal static string CancelButton {
            get {
                return ResourceManager.GetString("CancelButton", resourceCulture);
            }
        }
        
        internal static string CheckBox {
            get {
                return ResourceManager.GetString("CheckBox", resourceCulture);
            }
        }
        
        internal static string Commbox {
            get {
                return ResourceManager.GetString("Commbox", resourceCulture);
            }
        }
        
        internal static string ControlBackColor {
            get {
                return ResourceManager.GetString("ControlBackColor", resourceCulture);
            }
        }
        
        internal static string ControlEnable {
            get {
                return ResourceManager.GetString("ControlEnable", resourceCulture);
            }
        }
        
        internal static string ControlForeColor {
            get {
                return ResourceManager.GetString("ControlForeColor", resourceCulture);
            }
        }
        
        internal static string ControlLocation {
            get {
                return ResourceManager.GetString("ControlLocation", resourceCulture);
            }
        }
        
        internal static string ControlName {
            get {
                return ResourceManager.GetString("ControlName", resourceCulture);
            }
        }
        
        internal static string ControlSize {
            get {
                return ResourceManager.GetString("ControlSize", resourceCulture);
            }
        }
        
        internal static string ControlText {
            get {
                return ResourceManager.GetString("ControlText", resourceCulture);
            }
        }
        
        internal static string DataTypeError {
            get {
                return ResourceManager.GetString("DataTypeError", resourceCulture);
            }
        }
        
        internal static string DateTimePicker {
            get {
                return ResourceManager.GetString("DateTimePicker", resourceCulture);
            }
        }
        
        internal static string Delsystemfields {
            get {
                return ResourceManager.GetString("Delsystemfields", resourceCulture);
            }
        }
        
        internal static string DropDownStyle {
            get {
                return ResourceManager.GetString("DropDownStyle", resourceCulture);
            }
        }
        
        internal static string Enable {
            get {
                return ResourceManager.GetString("Enable", resourceCulture);
            }
        }
        
        internal static string Exception {
            get {
                return ResourceManager.GetString("Exception", resourceCulture);
            }
        }
        
        internal static string FieldDefaultSelectvalue {
            get {
                return ResourceManager.GetString("FieldDefaultSelectvalue", resourceCulture);
            }
        }
        
        internal static string FieldDefaultValues {
            get {
                return ResourceManager.GetString("FieldDefaultValues", resourceCulture);
            }
        }
        
        internal static string FieldHasSelelctItem {
            get {
                return ResourceManager.GetString("FieldHasSelelctItem", resourceCulture);
            }
        }
        
        internal static string FieldSelectItemType {
            get {
                return ResourceManager.GetString("FieldSelectItemType", resourceCulture);
            }
        }
        
        internal static string FieldType {
            get {
                return ResourceManager.GetString("FieldType", resourceCulture);
            }
        }
        
        internal static string Font {
            get {
                return ResourceManager.GetString("Font", resourceCulture);
            }
        }
        
        internal static string ForeColor {
            get {
                return ResourceManager.GetString("ForeColor", resourceCulture);
            }
        }
        
        internal static string Format {
            get {
                return ResourceManager.GetString("Format", resourceCulture);
            }
        }
        
        internal static string GroupBox {
            get {
                return ResourceManager.GetString("GroupBox", resourceCulture);
            }
        }
        
        internal static string HTMLEditor {
            get {
                return ResourceManager.GetString("HTMLEditor", resourceCulture);
            }
        }
        
        internal static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        internal static string IsChecked {
            get {
                return ResourceManager.GetString("IsChecked", resourceCulture);
            }
        }
        
        internal static string IsLableVisiable {
            get {
                return ResourceManager.GetString("IsLableVisiable", resourceCulture);
            }
        }
        
        internal static string IsMandatory {
            get {
                return ResourceManager.GetString("IsMandatory", resourceCulture);
            }
        }
        
        internal static string ismapped {
            get {
                return ResourceManager.GetString("ismapped", resourceCulture);
            }
        }
        
        internal static string IsReadOnly {
            get {
                return ResourceManager.GetString("IsReadOnly", resourceCulture);
            }
        }
        
        internal static string IsSystemField {
            get {
                return ResourceManager.GetString("IsSystemField", resourceCulture);
            }
        }
        
        internal static string IsSystemPage {
            get {
                return ResourceManager.GetString("IsSystemPage", resourceCulture);
            }
        }
        
        internal static string Items {
            get {
                return ResourceManager.GetString("Items", resourceCulture);
            }
        }
        
        internal static string Label {
            get {
                return ResourceManager.GetString("Label", resourceCulture);
            }
        }
        
        internal static string Layout {
            get {
                return ResourceManager.GetString("Layout", resourceCulture);
            }
        }
        
        internal static string linkLabel {
            get {
                return ResourceManager.GetString("linkLabel", resourceCulture);
            }
        }
        
        internal static string ListBox {
            get {
                return ResourceManager.GetString("ListBox", resourceCulture);
            }
        }
        
        internal static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        internal static string MappingField {
            get {
                return ResourceManager.GetString("MappingField", resourceCulture);
            }
        }
        
        internal static string MappingFieldnull {
            get {
                return ResourceManager.GetString("MappingFieldnull", resourceCulture);
            }
        }
        
        internal static string MsgRemindWB {
            get {
                return ResourceManager.GetString("MsgRemindWB", resourceCulture);
            }
        }
        
        internal static string Multiline {
            get {
                return ResourceManager.GetString("Multiline", resourceCulture);
            }
        }
        
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        internal static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        
        internal static string NumericUpDown {
            get {
                return ResourceManager.GetString("NumericUpDown", resourceCulture);
            }
        }
        
        internal static string OKButton {
            get {
                return ResourceManager.GetString("OKButton", resourceCulture);
            }
        }
        
        internal static string PageNameExist {
            get {
                return ResourceManager.GetString("PageNameExist", resourceCulture);
            }
        }
        
        internal static string PageSize {
            get {
                return ResourceManager.GetString("PageSize", resourceCulture);
            }
        }
        
        internal static string PageType {
            get {
                return ResourceManager.GetString("PageType", resourceCulture);
            }
        }
        
        internal static string Panel {
            get {
                return ResourceManager.GetString("Panel", resourceCulture);
            }
        }
        
        internal static string PopupOrderEntryMarket {
            get {
                return ResourceManager.GetString("PopupOrderEntryMarket", resourceCulture);
            }
        }
        
        internal static string Project {
            get {
                return ResourceManager.GetString("Project", resourceCulture);
            }
        }
        
        internal static string RadioButton {
            get {
                return ResourceManager.GetString("RadioButton", resourceCulture);
            }
        }
        
        internal static string RichTextBox {
            get {
                return ResourceManager.GetString("RichTextBox", resourceCulture);
            }
        }
        
        internal static string roleName {
            get {
                return ResourceManager.GetString("roleName", resourceCulture);
            }
        }
        
        internal static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }
        
        internal static string TabOrder {
            get {
                return ResourceManager.GetString("TabOrder", resourceCulture);
            }
        }
        
        internal static string TabText {
            get {
                return ResourceManager.GetString("TabText", resourceCulture);
            }
        }
        
        internal static string Temperature {
            get {
                return ResourceManager.GetString("Temperature", resourceCulture);
            }
        }
        
        internal static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        internal static string TextBox {
            get {
                return ResourceManager.GetString("TextBox", resourceCulture);
            }
        }
        
        internal static string username {
            get {
                return ResourceManager.GetString("username", resourceCulture);
            }
        }
        
        internal static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        internal static string Visiable {
            get {
                return ResourceManager.GetString("Visiable", resourceCulture);
            }
        }
        
        internal static string warning {
            get {
                return ResourceManager.GetString("warning", resourceCulture);
            }
        }
    }
}
