/*
 * A NodeCanvas condition that reacts to trigger events on the object in collider. OnInit splits
 * the comma-separated tags and names and makes sure the object has an AgentUtilities component. It
 * then registers this task for the enter and exit messages. Matching enters and exits set a stay
 * flag. They also yield true immediately for the Enter, Stay or Exit mode. OnCheck itself only
 * reports the flag, and only in TriggerStay mode.
 */
using System;
using UnityEngine;
using NodeCanvas;
using NodeCanvas.Variables;

namespace EvnoMex.NodeCanvas.Conditions
{
	[Category("EvnoMex/GameObject")]
	public class CheckTriggerWithTagsOrNames : ConditionTask	
	{
		[RequiredField]
		public BBGameObject collider;
		public string tags = "Player";
		public string names;
		public bool checkTags = true;
		public bool checkNames;

		public CheckTypes checkType;
		string[] tagsArray;
		string[] namesArray;
		bool stay;

		public enum CheckTypes
		{
			TriggerEnter,
			TriggerExit,
			TriggerStay
		}

		/// <summary>
		/// There is no stay message, because TriggerStay is worked out from the enter and exit
		/// events.
		/// </summary>
		private string[] messages = new string[] { "OnTriggerEnter", "OnTriggerExit" };


		protected override string info {get{return "Check " + (collider.value? collider.value.name : "(none)") + " collide with tags/names ";}}

		protected override string OnInit() {
			// Entries are not trimmed, so "Player, Enemy" gives " Enemy", which only matches a tag
			// with that leading space.
			tagsArray = tags.Split(',');
			namesArray = names.Split(',');

            // Reuses an existing AgentUtilities component, or adds one, so that a single component
            // relays the messages.
            var util = collider.value.GetComponent<AgentUtilities>();
            if (util == null) {
                util = collider.value.gameObject.AddComponent<AgentUtilities>();
            }
			foreach (var m in messages) {
				util.Listen(this, m);
			}

			return null;
		}

		protected override bool OnCheck() {
			if (checkType == CheckTypes.TriggerStay) {
				// True after a matching enter until a matching exit. In the other modes results
				// come only through YieldReturn.
				return stay;
			}
			return false;
		}

		public void OnTriggerEnter(Collider other) {

            // A collider that matches both the tag and the name counts once.
            bool matchesTag = checkTags && Array.IndexOf(tagsArray, other.tag) >= 0;
            bool matchesName = checkNames && Array.IndexOf(namesArray, other.gameObject.name) >= 0;
			if (matchesTag || matchesName) {
				stay = true;
				// TriggerStay also fires on enter, so a stay check succeeds on the first contact.
				if (checkType == CheckTypes.TriggerEnter || checkType == CheckTypes.TriggerStay) {
					YieldReturn(true);
				}
			}
		}

		public void OnTriggerExit(Collider other) {

            bool matchesTag = checkTags && Array.IndexOf(tagsArray, other.tag) >= 0;
            bool matchesName = checkNames && Array.IndexOf(namesArray, other.gameObject.name) >= 0;
			if (matchesTag || matchesName) {
				stay = false;
				if (checkType == CheckTypes.TriggerExit) {
					YieldReturn(true);
				}
			}

		}

	}
}
