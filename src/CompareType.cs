/*
 * Six comparison relations, each labelled in the inspector by its mathematical symbol.
 */
using GamePlugins.InspectorEnhance;

public enum CompareType
{
    [LabelText("=")]
    Equal,
    [LabelText("≠")]
    Unequal,
    [LabelText(">")]
    Bigger,
    [LabelText("≥")]
    BiggerOrEqual,
    [LabelText("<")]
    Smaller,
    [LabelText("≤")]
    SmallerOrEqual,
}
