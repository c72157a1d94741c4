using System;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using GameData;
#if UNITY_EDITOR
using UnityEditor;
#endif
namespace SolriDor.StateMachine
{
	[Serializable]
	public class JumpToDestinationNode : ActiveBaseNode
	{
		public static ONPLAY OnPlayAction = null;
		public delegate void ONPLAY(JumpToDestinationNode self);
		
	
		[ShowInInspector, NonSerialized, LabelText(""), EnableIf("@false"), OnValueChanged(nameof(OnNpcNameChanged), false)]
		private string NpcName = "";
		private void OnNpcNameChanged()
		{
			OnNpcIDChanged();
		}
		
		[HorizontalGroup("NPC", MinWidth = 138), LabelWidth(40), OnValueChanged(nameof(OnNpcIDChanged),false)]
		public int NpcID = 0;
		
		[LabelText("队友无效"), HorizontalGroup("NPC"), LabelWidth(50)]
		public bool ignPartner = false;

		private void OnNpcIDChanged()
		{
			if (Application.isEditor == false || Application.isPlaying)
				return;
			if (NpcID == 0)
				NpcName = "玩家";
			else
			{
				var data = BaseDataClass.GetGameData<CharacterPoolDataScriptObject>()?.GetData(NpcID);
				if (data != null)
				{
					if(data.IsUnique) NpcName = data.UName;
					else NpcName = data.UName + " (非独特NPC)";
				}
				else
					NpcName = $"没有找到{NpcID}";
			}
		}
		
		[LabelText(text:"地图")]
		public int mapID = 0;
		[LabelText(text: "坐标"), LabelWidth(60)]
		public Vector2Int pos = Vector2Int.zero;
		
		protected override void Init()
		{
			if (name.Length <= 0)
				name = "修改NPC位置";
			
			OnNpcIDChanged();
		}
		
		
		
		public override void Skip()
		{
			OnPlay();
		}

		public override void OnPlay()
		{
			OnPlayAction?.Invoke(this);
			base.OnPlay();
		}

	}
}
