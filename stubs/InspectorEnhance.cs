// Stand-in for the inspector attribute library GamePlugins.InspectorEnhance: the attributes with the
// constructor forms and named arguments the library uses, its enums, SerializedScriptableObject and
// the dropdown list types. Attributes only hold their arguments: no inspector runs here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GamePlugins.InspectorEnhance
{
    public enum InfoMessageType { None, Info, Warning, Error }

    public enum TitleAlignments { Left, Centered, Right, Split }

    /// <summary>
    /// A ScriptableObject whose fields the game serializes beyond what the engine does (dictionaries and the like).
    /// </summary>
    public class SerializedScriptableObject : ScriptableObject { }

    public struct ValueDropdownItem
    {
        public string Text;
        public object Value;

        public ValueDropdownItem(string text, object value)
        {
            Text = text;
            Value = value;
        }
    }

    public class ValueDropdownList<T> : List<ValueDropdownItem>
    {
        public void Add(string text, T value)
        {
            Add(new ValueDropdownItem(text, value));
        }
    }

    public sealed class LabelTextAttribute : Attribute
    {
        public string Text;
        public LabelTextAttribute(string text) { Text = text; }
    }

    public sealed class LabelWidthAttribute : Attribute
    {
        public float Width;
        public LabelWidthAttribute(float width) { Width = width; }
    }

    public sealed class ShowIfAttribute : Attribute
    {
        public string Condition;
        public bool Animate;
        public ShowIfAttribute(string condition, bool animate = true) { Condition = condition; Animate = animate; }
    }

    public sealed class HideIfAttribute : Attribute
    {
        public string Condition;
        public bool Animate;
        public HideIfAttribute(string condition, bool animate = true) { Condition = condition; Animate = animate; }
    }

    public sealed class EnableIfAttribute : Attribute
    {
        public string Condition;
        public EnableIfAttribute(string condition) { Condition = condition; }
    }

    public sealed class DisableIfAttribute : Attribute
    {
        public string Condition;
        public DisableIfAttribute(string condition) { Condition = condition; }
    }

    public sealed class OnValueChangedAttribute : Attribute
    {
        public string Action;
        public bool IncludeChildren;
        public OnValueChangedAttribute(string action, bool includeChildren = false) { Action = action; IncludeChildren = includeChildren; }
    }

    public sealed class ShowInInspectorAttribute : Attribute { }

    public sealed class HideLabelAttribute : Attribute { }

    public sealed class EnumToggleButtonsAttribute : Attribute { }

    public sealed class TableListAttribute : Attribute { }

    public sealed class ButtonAttribute : Attribute
    {
        public string Name;
        public ButtonAttribute(string name = null) { Name = name; }
    }

    public sealed class BoxGroupAttribute : Attribute
    {
        public string Group;
        public bool ShowLabel;
        public BoxGroupAttribute(string group, bool showLabel = true) { Group = group; ShowLabel = showLabel; }
    }

    public sealed class HorizontalGroupAttribute : Attribute
    {
        public string Group;
        public float LayoutWidth, MarginLeft, MarginRight, Order, Gap;
        public float LabelWidth, MinWidth, MaxWidth;

        public HorizontalGroupAttribute(float layoutWidth = 0, float marginLeft = 0, float marginRight = 0, float order = 0, float gap = 0)
            : this("_DefaultHorizontalGroup", layoutWidth, marginLeft, marginRight, order, gap) { }

        public HorizontalGroupAttribute(string group, float layoutWidth = 0, float marginLeft = 0, float marginRight = 0, float order = 0, float gap = 0)
        {
            Group = group;
            LayoutWidth = layoutWidth;
            MarginLeft = marginLeft;
            MarginRight = marginRight;
            Order = order;
            Gap = gap;
        }
    }

    public sealed class VerticalGroupAttribute : Attribute
    {
        public string Group;
        public VerticalGroupAttribute(string group) { Group = group; }
    }

    public sealed class TableColumnWidthAttribute : Attribute
    {
        public int Width;
        public bool Resizable;
        public TableColumnWidthAttribute(int width, bool resizable = true) { Width = width; Resizable = resizable; }
    }

    public sealed class InfoBoxAttribute : Attribute
    {
        public string Message;
        public InfoMessageType InfoMessageType;
        public string VisibleIf;

        public InfoBoxAttribute(string message, InfoMessageType infoMessageType = InfoMessageType.Info, string visibleIfMemberName = null)
        {
            Message = message;
            InfoMessageType = infoMessageType;
            VisibleIf = visibleIfMemberName;
        }

        public InfoBoxAttribute(string message, string visibleIfMemberName) : this(message, InfoMessageType.Info, visibleIfMemberName) { }
    }

    public sealed class DetailedInfoBoxAttribute : Attribute
    {
        public string Message, Details;
        public InfoMessageType InfoMessageType;
        public DetailedInfoBoxAttribute(string message, string details, InfoMessageType infoMessageType = InfoMessageType.Info)
        {
            Message = message;
            Details = details;
            InfoMessageType = infoMessageType;
        }
    }

    public sealed class TitleAttribute : Attribute
    {
        public string Title, Subtitle;
        public TitleAlignments TitleAlignment;
        public bool HorizontalLine, Bold;

        public TitleAttribute(string title, string subtitle = null, TitleAlignments titleAlignment = TitleAlignments.Left, bool horizontalLine = true, bool bold = true)
        {
            Title = title;
            Subtitle = subtitle;
            TitleAlignment = titleAlignment;
            HorizontalLine = horizontalLine;
            Bold = bold;
        }
    }

    public sealed class ListDrawerSettingsAttribute : Attribute
    {
        public string CustomAddFunction, ListElementLabelName, OnBeginListElementGUI, OnEndListElementGUI;
        public bool ShowIndexLabels, HideAddButton, HideRemoveButton, DraggableItems = true, IsReadOnly, Expanded;
    }

    public sealed class ValueDropdownAttribute : Attribute
    {
        public string ValuesGetter;
        public int DropdownWidth, DropdownHeight;
        public bool ExpandAllMenuItems;
        public ValueDropdownAttribute(string valuesGetter) { ValuesGetter = valuesGetter; }
    }

    public sealed class GUIColorAttribute : Attribute
    {
        public Color Color;
        public string GetColor;
        public GUIColorAttribute(float r, float g, float b, float a = 1f) { Color = new Color(r, g, b, a); }
        public GUIColorAttribute(string getColor) { GetColor = getColor; }
    }

    public sealed class MinValueAttribute : Attribute
    {
        public double MinValue;
        public MinValueAttribute(double minValue = 0) { MinValue = minValue; }
    }

    public sealed class MultiLinePropertyAttribute : Attribute
    {
        public int Lines;
        public MultiLinePropertyAttribute(int lines = 3) { Lines = lines; }
    }

    public sealed class PropertyOrderAttribute : Attribute
    {
        public float Order;
        public PropertyOrderAttribute(float order) { Order = order; }
    }

    public sealed class PropertySpaceAttribute : Attribute
    {
        public float SpaceBefore, SpaceAfter;
        public PropertySpaceAttribute(float spaceBefore, float spaceAfter) { SpaceBefore = spaceBefore; SpaceAfter = spaceAfter; }
    }

    public sealed class PropertyTooltipAttribute : Attribute
    {
        public string Tooltip;
        public PropertyTooltipAttribute(string tooltip) { Tooltip = tooltip; }
    }

    public sealed class SuffixLabelAttribute : Attribute
    {
        public string Label;
        public bool Overlay;
        public SuffixLabelAttribute(string label, bool overlay = false) { Label = label; Overlay = overlay; }
    }
}
