/*
 * Holds one story configuration whose StoryID string, per its label, lists sub-event IDs separated
 * by commas.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace GameData{
public class SlgStoryConfig : GameData.BaseDataStorageClass {
	[ GamePlugins.InspectorEnhance.LabelTextAttribute("子事件(逗号分割)") ]
	[ JsonProperty("StoryID") ]
	public string StoryID;

	public override GameData.BaseDataClass GetCurrentData() {
		return BaseDataClass.GetGameData<SlgStoryConfigScriptObject>();
	}
}
}
