using System;
using System.Collections.Generic;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;

namespace DesignView.Commands
{
  /// <summary>
  /// 스플릿터, 패널(탭920)의 추가
  /// </summary>
  public class AddSubCommamd : BaseCompositeCommand
  {
    /// <summary>
    /// 새롭게 추가된 서브 패널의 이름들
    /// </summary>
    private List<string> newSubNames;

    /// <summary>
    /// 레이아웃 관련정보
    /// </summary>
    private WorkSpaceManager workSpaceManager;
    public WorkSpaceManager WorkSpaceManager
    {
      get { return workSpaceManager; }
      set { workSpaceManager = value; }
    }

    private XmlNode splitterXmlNode;
    public XmlNode SplitterXmlNode
    {
      get { return splitterXmlNode; }
      set { splitterXmlNode = value; }
    }

    /// <summary>
    /// 선택된 패널
    /// </summary>
    private CustomPanel currentPanel;
    public CustomPanel CurrentPanel
    {
      get { return currentPanel; }
      set { currentPanel = value; }
    }

    /// <summary>
    /// 선택된 패널의 부모
    /// </summary>
    private CustomPanel parentPanel;
    public CustomPanel ParentPanel
    {
      get { return parentPanel; }
      set { parentPanel = value; }
    }
    
    /// <summary>
    /// 추가하려는 방향 Left, Top, Right, Bottom
    /// </summary>
    private DockStyle addControlStyle;
    public DockStyle AddControlStyle
    {
      get { return addControlStyle; }
      set { addControlStyle = value; }
    }

    /// <summary>
    /// 추가하려는 지점(Right, Bottom 일 경우 사용안함)
    /// </summary>
    private System.Drawing.Point point;
    public System.Drawing.Point Point
    {
      get { return point; }
      set { point = value; }
    }

    /// <summary>
    /// 패널의 WndID
    /// </summary>
    private string wndID;
    public string WndID
    {
      get { return wndID; }
      set { wndID = value; }
    }

    /// <summary>
    /// 기존 패널이 추가전 Dock스타일
    /// </summary>
    private DockStyle subDockStyle;

    /// <summary>
    /// 컨트롤 추가전 초기화
    /// </summary>
    public override void Execute()
    {
      // 현재 등분한 패널의 부모정보(여러개로 쪼개진 패널의 부모)
      parentPanel = currentPanel.Parent as CustomPanel;
      // 추가전 현재 기존 패널의 Dock스타일 
      subDockStyle = currentPanel.SubDockStyle;
      // 새롭게 생성된 서브 패널들
      newSubNames = new List<string>();
      // WndID 구함(w_xxx_xx)
      wndID = getWndID();

      // 추가된 패널의 WndID
      (CommandList[0] as AddSplitterNodeCommand).WndID = wndID;
      (CommandList[1] as AddSubNodeCommand).WndID = wndID;

      // The child commands need WndID assigned before they run. NewSubNames can only be read after
      // the base has executed them.
      base.Execute();

      // 스플릿터 삭제시 Undo 하려면 필요
      newSubNames = (CommandList[1] as AddSubNodeCommand).NewSubNames;
    }

    /// <summary>
    /// 되돌리기
    /// </summary>
    public override void Undo()
    {
      // The child commands are undone first, and the view and XML are restored afterwards.
      base.Undo();

      // 되돌리기전 기존 패널의 Dock스타일 복구
      currentPanel.SubDockStyle = subDockStyle;

      // 생성된 서브 패널들 디자인화면, XML에서 삭제
      foreach (string panelName in newSubNames)
      {
        if (!workSpaceManager.FormSubInfo.SubPanelDic.ContainsKey(panelName))
          continue;

        // 서브패널이 1개 생성됐었다면 부모 패널의 길이 조정
        if (newSubNames.Count == 1)
        {
          // With a single new sub-panel, its length is given back to the current panel along the
          // axis it was split on. This must happen before deleteSubPanel hides it.
          if (addControlStyle == DockStyle.Top || addControlStyle == DockStyle.Bottom)
            currentPanel.Height += workSpaceManager.FormSubInfo.SubPanelDic[panelName].Height;
          else
            currentPanel.Width += workSpaceManager.FormSubInfo.SubPanelDic[panelName].Width;
        }

        // 뷰에서 삭제
        if (workSpaceManager.FormSubInfo.SubPanelDic.ContainsKey(panelName))
          deleteSubPanel(workSpaceManager.FormSubInfo.SubPanelDic[panelName]);

        // xml 정보에서 삭제
        updatePanelXML(workSpaceManager.FormSubInfo.SubPanelDic[panelName]);
      }

      setSubDockStyle();
    }

    /// <summary>
    /// 재실행
    /// </summary>
    public override void Redo()
    {
      // 생성된 서브 패널들 디자인화면, XML에 추가
      foreach (string panelName in newSubNames)
      {
        // Names missing from SubPanelDic skip the view restore and the XML update below.
        if (workSpaceManager.FormSubInfo.SubPanelDic.ContainsKey(panelName))
        {
          // 패널 보이게
          workSpaceManager.FormSubInfo.SubPanelDic[panelName].Visible = true;

          // 부모에 추가
          (workSpaceManager.FormSubInfo.SubPanelDic[panelName].Parent as CustomPanel).SubPanels.Add(panelName,
             workSpaceManager.FormSubInfo.SubPanelDic[panelName]);

          // 윈도 컨트롤 있으면 추가
          if (workSpaceManager.FormSubInfo.SubPanelDic[panelName].IntegrateControl != null)
          {
            workSpaceManager.FormSubInfo.SubPanelDic[panelName].IntegrateControl.Visible = true;
          }

          // 생성된 서브 패널들 보정
          for (int i = parentPanel.Controls.Count - 1; i >= 0; i--)
          {
            // Scanning from the end, only the last visible control is handled. A trailing splitter
            // is hidden, and the splitter before it is shown unless it is already visible.
            if (parentPanel.Controls[i].Visible)
            {
              // 마지막 스플릿터 visible을 false로 설정
              if (parentPanel.Controls[i] is CustomSplitter)
                parentPanel.Controls[i].Visible = false;

              // 이후 서브 패널들이 없으면 스플리터는 있을 수가 없으므로
              if ((i > 1) && (parentPanel.Controls[i - 1] is CustomSplitter))
              {
                // 스플리터가 이미 보여지는 상태(이후 서브패널이 있었으면)면 빠져나옴
                if (parentPanel.Controls[i - 1].Visible)
                  break;
                else
                  parentPanel.Controls[i - 1].Visible = true;
              }
              // Only the last visible control is adjusted, so the loop always stops here.
              break;
            }
          }

          // 패널 하나만 추가할때 길이 보정
          if (newSubNames.Count == 1)
          {
            // This mirrors Undo: the single new panel's length is taken back from the current
            // panel.
            if (addControlStyle == DockStyle.Top || addControlStyle == DockStyle.Bottom)
              currentPanel.Height -= workSpaceManager.FormSubInfo.SubPanelDic[panelName].Height;
            else
              currentPanel.Width -= workSpaceManager.FormSubInfo.SubPanelDic[panelName].Width;
          }
        }

        // xml 정보에 추가
        if (workSpaceManager.FormSubInfo.SubPanelDic.ContainsKey(panelName))
          updatePanelXML(workSpaceManager.FormSubInfo.SubPanelDic[panelName]);
      }

      setSubDockStyle();

      // The child commands are redone after the view and XML have been restored, which is the
      // reverse of Undo.
      base.Redo();
    }

    /// <summary>
    /// 추가된 패널의 WndID를 얻음
    /// </summary>
    /// <returns></returns>
    private string getWndID()
    {
      string wndID = string.Empty;
      foreach (string panelName in workSpaceManager.FormSubInfo.SubPanelDic.Keys)
      {
        // Depth is the count of underscore-separated parts. Only names at the current panel's
        // level are candidates.
        int depth = panelName.Split('_').Length;
        if (depth == (currentPanel.Name.Split('_').Length))
        {
          // Only siblings that share the same prefix before the last underscore are compared. The
          // larger name wins by string order, which matches numeric order only while suffixes keep
          // the same width.
          if (panelName.Substring(0, panelName.LastIndexOf('_')) == currentPanel.Name.Substring(0, currentPanel.Name.LastIndexOf('_')))
            wndID = wndID.CompareTo(panelName) > 0 ? wndID : panelName;
        }
      }

      // Builds the next sibling ID by incrementing the highest numbered suffix by one and padding
      // it to two digits, so w_a_03 gives w_a_04. If no sibling matches, wndID stays empty and
      // LastIndexOf returns -1, so Substring throws.
      return wndID.Substring(0, wndID.LastIndexOf("_")) + "_" + (int.Parse(wndID.Substring(wndID.LastIndexOf("_") + 1)) + 1).ToString("D2");
    }

    /// <summary>
    /// 디자인화면에서 서브패널 삭제
    /// </summary>
    /// <param name="targetObject"></param>
    private void deleteSubPanel(CustomPanel targetObject)
    {
      if (targetObject.IntegrateControl != null)
        targetObject.IntegrateControl.Visible = false;
      targetObject.Visible = false;
      (targetObject.Parent as CustomPanel).SubPanels.Remove(targetObject.Name);

      // After hiding, a splitter left as the last visible control would have no panel after it, so
      // it is hidden too.
      for (int i = parentPanel.Controls.Count - 1; i >= 0; i--)
      {
        if (parentPanel.Controls[i].Visible)
        {
          if (parentPanel.Controls[i] is CustomSplitter)
          {
            parentPanel.Controls[i].Visible = false;
            break;
          }
          else
            break;
        }
      }

      // Percentages are recomputed from the hidden panel's own size.
      updatePanelXML(targetObject);
    }

    /// <summary>
    /// 서브 패널들중 visible이 true인것 가운데에 있는것만 dock스타일을 fill로 설정해줌
    /// </summary>
    private void setSubDockStyle()
    {
      // Only the first visible control gets Fill. If the control two slots later, past the
      // splitter, also has Fill, it is reset to Top or Left based on splitter orientation.
      for (int i = 0; i < parentPanel.Controls.Count; i++)
      {
        // 패널이 보여지고 있는 상황이고
        if (parentPanel.Controls[i].Visible)
        {
          // 그 컨트롤의 DockStyle을 Fill로 설정
          if (parentPanel.Controls[i].Dock != DockStyle.Fill)
            parentPanel.Controls[i].Dock = DockStyle.Fill;

          // 바로 다음 이후 컨트롤이 DockStyle.Fill 이면 안됨
          if (i + 2 < parentPanel.Controls.Count && (parentPanel.Controls[i + 2].Dock == DockStyle.Fill))
          {
            // 그 컨틀로의 DockStyle을 스플리터의 방향에 따라 초기화
            if (parentPanel.SplitterInfo.Orientation == Orientation.Horizontal)
              parentPanel.Controls[i + 2].Dock = DockStyle.Top;
            else
              parentPanel.Controls[i + 2].Dock = DockStyle.Left;
          }
          // Only the first visible control is processed.
          break;
        }
      }
    }

    /// <summary>
    /// 서브 패널들의 상대적 길이(%)를 스플릿터 정보에 갱신
    /// </summary>
    /// <param name="sender">추가된 Control</param>
    /// <remarks>컨트롤의 추가/삭제시 XML형식에 맞게 다른 컨틀가 원래 설정된 상대적 수치로 변경되는 것이 목적임</remarks>
    private void updatePanelXML(Control sender)
    {
      if (sender is CustomPanel)
      {
        foreach (CustomPanel targetPanel in (sender as CustomPanel).SubPanels.Values)
        {
          // Integer division truncates, so 150 of 400 gives 37%. A parent with zero width or
          // height throws DivideByZeroException.
          targetPanel.SplitterInfo.ColWidth = string.Format("{0}%", (targetPanel.Width * 100) /
            (int)((sender as CustomPanel).Width));
          targetPanel.SplitterInfo.RowHeight = string.Format("{0}%", (targetPanel.Height * 100) /
            (int)((sender as CustomPanel).Height));
        }
      }
    }

  }
}
