/*
 * Defines shared string constants that name the transitions, boolean flags and events of a flow
 * through picture selection, picture scoring, item rewards and a tour summary, so that code
 * referring to these names uses one spelling.
 */
using UnityEngine;

namespace PictureSelection
{
    public static class MainAnimatorVars
    {
        public const string CAPTAIN_INITIAL_TRANSITION = "Capn_Activate";
        public const string TRANSITION_TO_PICTURESELECT = "PictureSelection_Activate";
        public const string TRANSITION_TO_SCORE = "PictureScore_Activate";
        public const string TRANSITION_TO_ITEMREWARDS = "ItemRewards_Activate";
        public const string GROUP_SHOT_BOOL = "PictureScore_GroupShot_Activate";
        public const string NEW_BETTER_SHOT_BOOL = "PictureScore_NewBetter_Activate";
        public const string SPECIAL_SHOT_BOOL = "PictureScore_Special_Activate";
		public const string MOVE_NEXT_PIC = "PictureScore_NextButton_Press";
		public const string MORE_PICTURES = "PictureScore_MorePictures";
        public const string SUMMARY_ACTIVATE = "TourSummary_Activate";
        public const string CAPTAIN_EXPRESSION_FINISHED = "CaptainReaction_Finished";
        public const string TOURSUMMARY_NEW_ANIMAL = "TourSummary_NewAnimal";
        public const string TOURSUMMARY_NEW_SLOT = "TourSummary_NewSlot";
        /// <summary>
        /// This holds the same string as SUMMARY_ACTIVATE, so any lookup by either constant reaches
        /// the same entry.
        /// </summary>
        public const string CAPN_TOURSUMMARY_ACTIVATE = "TourSummary_Activate";
    }
}
