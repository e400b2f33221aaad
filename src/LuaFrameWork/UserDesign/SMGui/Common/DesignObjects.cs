/*
 * Design-time model objects that load their values from XML child elements, mirror each loaded
 * value as a child of a tree node, and expose the values to a property grid through attributes.
 * IOEvent, CustomSize and ControlAction share one flow. ReadSubXmlNode first clears read-only
 * locks and then walks the child elements by upper-cased name. A CLASS element, unless
 * IsClassChange is set, fetches a style node through AppendStyleToXml, and ReadStyleXmlNode copies
 * the style's values in and locks those properties read-only. IOEvent can also load itself from a
 * standalone file whose root element is Event.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using Utility = ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;

using log4net.Core;
using log4net;

namespace UserDesign.SMGui.Common
{
  #region IOEvent
  [Serializable()]
  public class IOEvent : IXmlObject
  {
    /// <summary>
    /// Static logger for this class; only LoadFromXml writes to it, when loading a file throws.
    /// </summary>
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    //重写IXmlObject

    private String name;
    private String portfolioID;
    private String strategyID;
    private String versionID;
    private String eventID;
    private String keyFieldIndex;

    /// <summary>
    /// Starts as an empty list so FieldMap is not null before a FIELDMAP element is read; the list
    /// is handed to GetFieldMap and replaced by what it returns.
    /// </summary>
    private List<FieldMapField> fieldMap = new List<FieldMapField>();

    public IOEvent()
    {
      this.IsClassChange = false;
    }

    /// <summary>
    /// The tree node is dereferenced at once, so it must not be null. XmlObject is linked back to
    /// this object before ReadSubXmlNode runs, so the tree node already points here while its
    /// children are added. The structure tree node is only stored.
    /// </summary>
    public IOEvent(XmlNode node, CustomTreeNode objectTreeNode, CustomTreeNode objectTreeNode_Structure)
    {
      this.IsClassChange = false;

      this.an = node;
      this.objectTreeNode = objectTreeNode;
      this.objectTreeNode_Structure = objectTreeNode_Structure;

      this.objectTreeNode.XmlObject = this;

      this.ReadSubXmlNode();
    }    

    [ReadOnly(false)]
    [Browsable(true)]
    [Utility.XmlObjKeyField(true)]
    [Category("Appearance"), Description("名称"), DisplayName("Name")]
    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    [Browsable(true)]
    [Category("Appearance"), Description("模型号"), DisplayName("PortfolioID")]
    [ReadOnly(false)]
    public string PortfolioID
    {
      get { return portfolioID; }
      set { portfolioID = value; }
    }

    [Browsable(true)]
    [Category("Appearance"), Description("策略号"), DisplayName("StrategyID")]
    [ReadOnly(false)]
    public string StrategyID
    {
      get { return strategyID; }
      set { strategyID = value; }
    }

    [Browsable(true)]
    [Category("Appearance"), Description("版本号"), DisplayName("VersionID")]
    [ReadOnly(false)]
    public string VersionID
    {
      get { return versionID; }
      set { versionID = value; }
    }

    [Category("Appearance"), Description("事件"), DisplayName("EventID")]
    [ReadOnly(false)]
    [Browsable(true)]
    public string EventID
    {
      get { return eventID; }
      set { eventID = value; }
    }

    [Category("Appearance"), Description("字段配置"), DisplayName("FieldMap")]
    [ReadOnly(false)]
    [Browsable(false)]
    [Editor(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.ListCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public List<FieldMapField> FieldMap
    {
      get { return fieldMap; }
      set { fieldMap = value; }
    }

    [Browsable(false)]
    [Category("Appearance"), Description("字段索引"), DisplayName("KeyFieldIndex")]
    [ReadOnly(false)]
    public string KeyFieldIndex
    {
      get { return keyFieldIndex; }
      set { keyFieldIndex = value; }
    }

    private string class_class;

    [Category("Appearance"), Description("样式名称"), DisplayName("Class")]
    [TypeConverter(typeof(Utility.StyleContentConverter))]
    [ReadOnly(false)]
    [Browsable(true)]
    public string Class_class
    {
      get { return class_class; }
      set { class_class = value; }
    }

    /// <summary>
    /// Element names are matched without regard to case by upper-casing them, and unknown elements
    /// are ignored. Each recognised element sets its property and adds a child with that property's
    /// name to objectTreeNode, so reading twice into the same tree node adds the children twice.
    /// Properties whose element is absent keep their current value.
    /// </summary>
    public override void ReadSubXmlNode()
    {
      if (this.an == null)
        return;

      // Clears locks left by an earlier style pass, so that only the style read below, if any,
      // leaves properties read-only.
      this.SetPropertiesReadOnly(false);

      String nodeName, nodeValue;
      foreach (XmlNode subNode in an.ChildNodes)
      {
        nodeName = subNode.Name.ToUpper();
        nodeValue = subNode.InnerText.Trim();
        if (nodeValue.StartsWith("\n"))
          nodeValue = nodeValue.Substring(1);
        
        switch (nodeName)
        {
          case "NAME":
            Name = nodeValue;
            objectTreeNode.Nodes.Add("Name");
            break; 
          case "PORTFOLIOID":
            PortfolioID = nodeValue;
            objectTreeNode.Nodes.Add("PortfolioID");
            break;
          case "STRATEGYID":
            StrategyID = nodeValue;
            objectTreeNode.Nodes.Add("StrategyID");
            break;
          case "VERSIONID":
            VersionID = nodeValue;
            objectTreeNode.Nodes.Add("VersionID");
            break;
          case "EVENTID":
            EventID = nodeValue;
            objectTreeNode.Nodes.Add("EventID");
            break;
          case "FIELDMAP":
            CustomTreeNode relationTreeNode = new CustomTreeNode("FieldMap");
            objectTreeNode.Nodes.Add(relationTreeNode);
            // The FieldMap tree node is built first and handed to GetFieldMap together with the
            // current list; the returned list replaces FieldMap.
            FieldMap = XmlHandler.GetInstance4XML().GetFieldMap(subNode, fieldMap, relationTreeNode);
            break;
          case "KEYFIELDINDEX":
            KeyFieldIndex = nodeValue;
            objectTreeNode.Nodes.Add("KeyFieldIndex");
            break;
          case "CLASS":
            // When IsClassChange is set the CLASS element is skipped entirely. Otherwise a
            // non-null style node is read at once, so its values overwrite those from earlier
            // elements. Elements that come after CLASS in the document overwrite the style values
            // again while those properties stay locked.
            if (!this.IsClassChange)
            {
              Class_class = nodeValue;
              objectTreeNode.Nodes.Add("Class");
              XmlNode result = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(nodeValue);
              if (result != null)
              {
                this.StyleObjectXmlNode = result;
                ReadStyleXmlNode();
              }
            }
            break;
        }
      }

    }

    /// <summary>
    /// Fills in placeholder values for a new object by writing the fields directly; FieldMap,
    /// KeyFieldIndex and Class_class are left as they are.
    /// </summary>
    public override void SetDefaultValue(object objParam)
    {
      name = "Name";
      portfolioID = "$PortfolioID";
      strategyID = "$StrategyID";
      versionID = "$VersionID";
      eventID = "EventID";
    }

    public override void WriteXmlNode()
    {
      throw new Exception("The method or operation is not implemented.");
    }
    /// <summary>
    /// Same walk as ReadSubXmlNode but over the style node. Each recognised value is copied in, a
    /// tree child is added only when Find by that name returns no match, and the property is locked
    /// read-only through DTSTools. CLASS is not handled here, so a style does not pull in a further
    /// style.
    /// </summary>
    public override void ReadStyleXmlNode()
    {
      if (styleObjectXmlNode == null)
        return;

      String nodeName, nodeValue;
      foreach (XmlNode subNode in styleObjectXmlNode.ChildNodes)
      { 
        nodeName = subNode.Name.ToUpper();
        nodeValue = subNode.InnerText.Trim();
        if (nodeValue.StartsWith("\n"))
          nodeValue = nodeValue.Substring(1);

        switch (nodeName)
        {
          case "NAME":
            Name = nodeValue;
            if (objectTreeNode.Nodes.Find("Name", false).Length == 0)
              objectTreeNode.Nodes.Add("Name");

            Utils.DTSTools.SetAttributeReadOnly(this, "Name", true);
            break;
          case "PORTFOLIOID":
            PortfolioID = nodeValue;
            if (objectTreeNode.Nodes.Find("PortfolioID", false).Length == 0)
              objectTreeNode.Nodes.Add("PortfolioID");

            Utils.DTSTools.SetAttributeReadOnly(this, "PortfolioID", true);
            break;
          case "STRATEGYID":
            StrategyID = nodeValue;
            if (objectTreeNode.Nodes.Find("StrategyID", false).Length == 0)
              objectTreeNode.Nodes.Add("StrategyID");

            Utils.DTSTools.SetAttributeReadOnly(this, "StrategyID", true);
            break;
          case "VERSIONID":
            VersionID = nodeValue;
            if (objectTreeNode.Nodes.Find("VersionID", false).Length == 0)
              objectTreeNode.Nodes.Add("VersionID");

            Utils.DTSTools.SetAttributeReadOnly(this, "VersionID", true);
            break;
          case "EVENTID":
            EventID = nodeValue;
            if (objectTreeNode.Nodes.Find("EventID", false).Length == 0)
              objectTreeNode.Nodes.Add("EventID");

            Utils.DTSTools.SetAttributeReadOnly(this, "EventID", true);
            break;
          // FieldMap is rebuilt rather than merged: a child found under the FieldMap key is
          // removed first, then a fresh tree node receives the style's field map.
          case "FIELDMAP":
            CustomTreeNode relationTreeNode = new CustomTreeNode("FieldMap");
            if (objectTreeNode.Nodes.Find("FieldMap", false).Length>0)
              objectTreeNode.Nodes.RemoveByKey("FieldMap");
            objectTreeNode.Nodes.Add(relationTreeNode);

            FieldMap = XmlHandler.GetInstance4XML().GetFieldMap(subNode, fieldMap, relationTreeNode);

            Utils.DTSTools.SetAttributeReadOnly(this, "FieldMap", true);
            break;
          // KeyFieldIndex removes a matching child and always adds a new one, instead of adding
          // only when Find returns nothing as the cases above do.
          case "KEYFIELDINDEX":
            KeyFieldIndex = nodeValue;
            if (objectTreeNode.Nodes.Find("KeyFieldIndex", false).Length>0)
              objectTreeNode.Nodes.RemoveByKey("KeyFieldIndex");
            objectTreeNode.Nodes.Add("KeyFieldIndex");

            Utils.DTSTools.SetAttributeReadOnly(this, "KeyFieldIndex", true);
            break;
        }
      }
    }


    /// <summary>
    /// Toggles the lock on the seven properties read from XML; Class_class is not among them.
    /// </summary>
    public void SetPropertiesReadOnly(bool isReadOnly)
    {
      Utils.DTSTools.SetAttributeReadOnly(this, "Name", isReadOnly);
      Utils.DTSTools.SetAttributeReadOnly(this, "PortfolioID", isReadOnly);
      Utils.DTSTools.SetAttributeReadOnly(this, "StrategyID", isReadOnly);
      Utils.DTSTools.SetAttributeReadOnly(this, "VersionID", isReadOnly);
      Utils.DTSTools.SetAttributeReadOnly(this, "EventID", isReadOnly);
      Utils.DTSTools.SetAttributeReadOnly(this, "FieldMap", isReadOnly);
      Utils.DTSTools.SetAttributeReadOnly(this, "KeyFieldIndex", isReadOnly);
    }

    public override string GetKeyValue4Display()
    {
      return this.Name;
    }

    #region LoadFromXml
    /// <summary>
    /// Returns false when the file is missing, when it has no root element named Event, or when
    /// loading throws (the exception is logged); otherwise it returns true. The file's Event
    /// content is copied into a new Event element created from XmlHandler's shared document, so the
    /// resulting nodes belong to that document rather than to the loaded file. New tree nodes
    /// replace any the object had, and unlike the XML constructor, objectTreeNode.XmlObject is not
    /// set here.
    /// </summary>
    public bool LoadFromXml(string fileName)
    {
      if (!System.IO.File.Exists(fileName))
        return false;

      try
      {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(fileName);

        // The path is relative to the document node, so only a root element named Event matches;
        // an Event nested deeper gives null.
        XmlNode xmlTableMap = xmlDoc.SelectSingleNode("./Event");
        if (xmlTableMap == null)
          return false;

        this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("Event");
        this.an.InnerXml = xmlTableMap.InnerXml;

        this.objectTreeNode = new CustomTreeNode("Event");
        this.objectTreeNode_Structure = new CustomTreeNode("Event");
        this.objectTreeNode_Structure.XmlTreeViewNode4Structure = this.objectTreeNode;

        // Reset before reading so that a CLASS element in the file is always applied.
        this.IsClassChange = false;
        this.ReadSubXmlNode();

        return true;
      }
      catch (Exception ex)
      {
        log.Error(ex);
        return false;
      }
    }
    #endregion
  }
  #endregion

  #region CustomSize
  /// <summary>
  /// Width and height pair edited in the property grid; of the three classes here it is the only
  /// one whose WriteXmlNode writes values back.
  /// </summary>
  [Serializable()]
  public class CustomSize : IXmlObject
  {
    #region Constructor

    public CustomSize()
    {
      this.IsClassChange = false;
    }
    /// <summary>
    /// Parameters come height first, while ToString prints width first.
    /// </summary>
    public CustomSize(int h, int w)
    {
      this.IsClassChange = false;

      this.h = h;
      this.w = w;
      
    }
    /// <summary>
    /// ReadSubXmlNode adds a child to the tree node for each H, W or CLASS element, so the tree
    /// node must not be null when any are present.
    /// </summary>
    public CustomSize(XmlNode objectNode, CustomTreeNode objectTreeNode)
    {     
      this.IsClassChange = false;

      this.an = objectNode;
      this.objectTreeNode = objectTreeNode;

      ReadSubXmlNode();
    }
    #endregion
    //重写IXmlObject

    private int h;
    [DisplayName("H")]
    [ReadOnly(false)]
    [Browsable(true)]
    [Category("Appearance"), Description("高度")]
    public int H
    {
      get { return h; }
      set { h = value; }
    }

    private int w;
    [ReadOnly(false)]
    [Browsable(true)]
    [Category("Appearance"), Description("宽度"), DisplayName("W")]
    public int W
    {
      get { return w; }
      set { w = value; }
    }

    private string class_class;
    [ReadOnly(false)]
    [TypeConverter(typeof(Utility.StyleContentConverter))]
    [Category("Appearance"), Description("样式名称"), DisplayName("Class")]
    [Browsable(true)]
    public string Class_class
    {
      get { return class_class; }
      set { class_class = value; }
    }

    public override void ReadSubXmlNode()
    {
      if (this.an == null)
        return;

      this.SetPropertiesReadOnly(false);

      String nodeName, nodeValue;
      int intValue;
      foreach (XmlNode subNode in an.ChildNodes)
      {
        nodeName = subNode.Name.ToUpper();
        nodeValue = subNode.InnerText.Trim();
        if (nodeValue.StartsWith("\n"))
          nodeValue = nodeValue.Substring(1);

        switch (nodeName)
        {
          // TryParse leaves 0 on failure, so "abc", an empty element or a value beyond the Int32
          // range yields H = 0, while " 120 " yields 120 after trimming.
          case "H":
            intValue = 0;
            Int32.TryParse(nodeValue, out intValue);
            H = intValue;
            objectTreeNode.Nodes.Add("H");
            break;
          case "W":
            intValue = 0;
            Int32.TryParse(nodeValue, out intValue);
            objectTreeNode.Nodes.Add("W");
            W = intValue;
            break;
          case "CLASS":
            if (!this.IsClassChange)
            {
              Class_class = nodeValue;
              objectTreeNode.Nodes.Add("Class");
              XmlNode result = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(nodeValue);
              if (result != null)
              {
                this.StyleObjectXmlNode = result;
                ReadStyleXmlNode();
              }
            }
            break;
        }
      }
    }

    /// <summary>
    /// Defaults to a 100 by 100 size, writing the fields directly.
    /// </summary>
    public override void SetDefaultValue(object objParam)
    {
      h = 100;
      w = 100;
    }

    /// <summary>
    /// Does nothing when no node was given to the constructor. Otherwise RemoveAll clears that
    /// node's children and attributes before H and W are appended, so a Class element or anything
    /// else that was under the node is not kept.
    /// </summary>
    public override void WriteXmlNode()
    {
      if (this.an != null)
      {
        an.RemoveAll();

        XmlHandler.GetInstance4XML().AppendXmlNode("H", h.ToString(), an);
        XmlHandler.GetInstance4XML().AppendXmlNode("W", w.ToString(), an);
      }
    }

    /// <summary>
    /// Width comes first: W = 200 and H = 100 give "(200,100)".
    /// </summary>
    public override string ToString()
    {
      return "(" + w.ToString() + "," + h.ToString() + ")";
    }

    /// <summary>
    /// Style values replace the element's own H and W and become read-only; as in ReadSubXmlNode, a
    /// non-numeric value becomes 0.
    /// </summary>
    public override void ReadStyleXmlNode()
    {
      if (styleObjectXmlNode == null)
        return;
      
      string nodeName, nodeValue;
      int intValue;
      foreach (XmlNode subNode in styleObjectXmlNode.ChildNodes)
      {
        nodeName = subNode.Name.ToUpper();
        nodeValue = subNode.InnerText.Trim();
        if (nodeValue.StartsWith("\n"))
          nodeValue = nodeValue.Substring(1);

        switch (nodeName)
        {
          case "H":
            intValue = 0;
            Int32.TryParse(nodeValue, out intValue);
            H = intValue;
            if (objectTreeNode.Nodes.Find("H", false).Length == 0)
              objectTreeNode.Nodes.Add("H");

            Utils.DTSTools.SetAttributeReadOnly(this, "H", true);
            break;
          case "W":
            intValue = 0;
            Int32.TryParse(nodeValue, out intValue);
            if (objectTreeNode.Nodes.Find("W", false).Length == 0)
              objectTreeNode.Nodes.Add("W");
            W = intValue;

            Utils.DTSTools.SetAttributeReadOnly(this, "W", true);
            break;
        }
      }

    }

    public void SetPropertiesReadOnly(bool isReadOnly)
    {
      Utils.DTSTools.SetAttributeReadOnly(this, "H", isReadOnly);
      Utils.DTSTools.SetAttributeReadOnly(this, "W", isReadOnly);
    }
  }
  #endregion

  #region ControlAction
  [Serializable()]
  public class ControlAction : IXmlObject
  {
    /// <summary>
    /// The only constructor, so every instance is built from an XML node, and the tree node must
    /// not be null when matching elements are present.
    /// </summary>
    public ControlAction(XmlNode node, CustomTreeNode objectTreeNode)
    {
      this.IsClassChange = false;

      this.an = node;
      this.objectTreeNode = objectTreeNode;
      ReadSubXmlNode();
    }

    private String actionName;
    private String actionType;
    private String actionFilter;
    private String actionText;
    private int orderNO;

    [ReadOnly(false)]
    public string ActionName
    {
      get { return actionName; }
      set { actionName = value; }
    }

    [ReadOnly(false)]
    public string ActionType
    {
      get { return actionType; }
      set { actionType = value; }
    }

    [ReadOnly(false)]
    public string ActionFilter
    {
      get { return actionFilter; }
      set { actionFilter = value; }
    }

    [ReadOnly(false)]
    public string ActionText
    {
      get { return actionText; }
      set { actionText = value; }
    }

    [ReadOnly(false)]
    public int OrderNO
    {
      get { return orderNO; }
      set { orderNO = value; }
    }

    private string class_class;
    [TypeConverter(typeof(Utility.StyleContentConverter))]
    [Browsable(true)]
    [Category("Appearance"), Description("样式名称"), DisplayName("Class")]
    [ReadOnly(false)]
    public string Class_class
    {
      get { return class_class; }
      set { class_class = value; }
    }

    /// <summary>
    /// Same element walk as in IOEvent; ORDERNO goes through TryParse, so "3" gives 3 and "x" gives
    /// 0.
    /// </summary>
    public override void ReadSubXmlNode()
    {
      if (this.an == null)
        return;

      this.SetPropertiesReadOnly(false);

      String nodeName, nodeValue;
      int intValue;
      foreach (XmlNode subNode in an.ChildNodes)
      {
        nodeName = subNode.Name.ToUpper();
        nodeValue = subNode.InnerText.Trim();
        switch (nodeName)
        {
          case "ACTIONNAME":
            ActionName = nodeValue;
            objectTreeNode.Nodes.Add("ActionName");
            break;
          case "ACTIONTYPE":
            ActionType = nodeValue;
            objectTreeNode.Nodes.Add("ActionType");
            break;
          case "ACTIONFILTER":
            ActionFilter = nodeValue;
            objectTreeNode.Nodes.Add("ActionFilter");
            break;
          case "ACTIONTEXT":
            ActionText = nodeValue;
            objectTreeNode.Nodes.Add("ActionText");
            break;
          case "ORDERNO":
            intValue = 0;
            Int32.TryParse(nodeValue, out intValue);
            OrderNO = intValue;
            objectTreeNode.Nodes.Add("OrderNO");
            break;
          case "CLASS":
            if (!this.IsClassChange)
            {
              Class_class = nodeValue;
              objectTreeNode.Nodes.Add("Class");
              XmlNode result = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(nodeValue);
              if (result != null)
              {
                this.StyleObjectXmlNode = result;
                ReadStyleXmlNode();
              }
            }
            break;
        }
      }
    }

    /// <summary>
    /// Resets to a placeholder action name with empty texts and order 0.
    /// </summary>
    public override void SetDefaultValue(object objParam)
    {
      actionName = "ActionName";
      actionType = String.Empty;
      actionFilter = String.Empty;
      actionText = String.Empty;
      orderNO = 0;
    }

    public override void WriteXmlNode()
    {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// Copies style values in and locks each one; CLASS in a style node is ignored.
    /// </summary>
    public override void ReadStyleXmlNode()
    {
      if (styleObjectXmlNode == null)
        return;

      String nodeName, nodeValue;
      int intValue;
      foreach (XmlNode subNode in styleObjectXmlNode.ChildNodes)
      {
        nodeName = subNode.Name.ToUpper();
        nodeValue = subNode.InnerText.Trim();
        switch (nodeName)
        {
          case "ACTIONNAME":
            ActionName = nodeValue;
            if (objectTreeNode.Nodes.Find("ActionName", false).Length == 0)
              objectTreeNode.Nodes.Add("ActionName");

            Utils.DTSTools.SetAttributeReadOnly(this, "ActionName", true);
            break;
          case "ACTIONTYPE":
            ActionType = nodeValue;
            if (objectTreeNode.Nodes.Find("ActionType", false).Length == 0)
              objectTreeNode.Nodes.Add("ActionType");

            Utils.DTSTools.SetAttributeReadOnly(this, "ActionType", true);
            break;
          case "ACTIONFILTER":
            ActionFilter = nodeValue;
            if (objectTreeNode.Nodes.Find("ActionFilter", false).Length == 0)
              objectTreeNode.Nodes.Add("ActionFilter");

            Utils.DTSTools.SetAttributeReadOnly(this, "ActionFilter", true);
            break;
          case "ACTIONTEXT":
            ActionText = nodeValue;
            if (objectTreeNode.Nodes.Find("ActionText", false).Length == 0)
              objectTreeNode.Nodes.Add("ActionText");

            Utils.DTSTools.SetAttributeReadOnly(this, "ActionText", true);
            break;
          case "ORDERNO":
            intValue = 0;
            Int32.TryParse(nodeValue, out intValue);
            OrderNO = intValue;
            if (objectTreeNode.Nodes.Find("OrderNO", false).Length == 0)
              objectTreeNode.Nodes.Add("OrderNO");

            Utils.DTSTools.SetAttributeReadOnly(this, "OrderNO", true);
            break;
        }
      }
    }

    /// <summary>
    /// Covers the five action properties; Class_class is left out.
    /// </summary>
    public void SetPropertiesReadOnly(bool isReadOnly)
    {
      Utils.DTSTools.SetAttributeReadOnly(this, "ActionName", isReadOnly);
      Utils.DTSTools.SetAttributeReadOnly(this, "ActionType", isReadOnly);
      Utils.DTSTools.SetAttributeReadOnly(this, "ActionFilter", isReadOnly);
      Utils.DTSTools.SetAttributeReadOnly(this, "ActionText", isReadOnly);
      Utils.DTSTools.SetAttributeReadOnly(this, "OrderNO", isReadOnly);
    }
  }
  #endregion
}
