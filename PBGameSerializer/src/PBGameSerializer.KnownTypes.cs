/*
 * Fills the shared static knownTypes dictionary, which maps each game data type and each
 * KeyValuePair instantiation listed here to an integer. Because the filling happens in the static
 * constructor, it runs once, before any instance or static member of PBGameSerializer is first
 * used, so serializer code never sees a partly filled table.
 */
using System.Collections.Generic;
using ProtoBuf.Meta;
using PBGame;

public sealed partial class PBGameSerializer : TypeModel
{
    /// <summary>
    /// If any Add below throws, the runtime raises TypeInitializationException and PBGameSerializer
    /// stays unusable for the rest of the process.
    /// </summary>
    static PBGameSerializer()
    {
        // The capacity of 56 matches the 56 Add calls below, so the table never needs to resize
        // while it is being filled.
        knownTypes = new Dictionary<System.Type, int>(56);
        // Dictionary.Add throws on a repeated key, so each type may appear only once. A repeated
        // integer value is accepted, because only the keys must be unique.
        knownTypes.Add(typeof(PBBank), 5);
        knownTypes.Add(typeof(PBExplorerBuilding), 5);
        knownTypes.Add(typeof(PBLobby), 5);
        knownTypes.Add(typeof(PBAchievementObjectiveProgress), 3);
        knownTypes.Add(typeof(PBAchievementProgress), 4);
        knownTypes.Add(typeof(PBBuilding), 5);
        knownTypes.Add(typeof(PBCamera), 6);
        knownTypes.Add(typeof(PBExhibitData), 7);
        knownTypes.Add(typeof(PBFBFriendsData), 8);
        knownTypes.Add(typeof(PBGift), 9);
        knownTypes.Add(typeof(PBMuseum), 10);
        knownTypes.Add(typeof(PBPicture), 11);
        knownTypes.Add(typeof(PBPlayer), 12);
        knownTypes.Add(typeof(PBVehicle), 13);
        knownTypes.Add(typeof(PBWalletCurrency), 14);
        knownTypes.Add(typeof(PBCollection), 15);
        knownTypes.Add(typeof(PBAnimalCollection), 16);
        knownTypes.Add(typeof(PBCollectionSlot), 17);
        knownTypes.Add(typeof(PBWorldDrop), 18);
        knownTypes.Add(typeof(PBWorldDrops), 19);
        knownTypes.Add(typeof(PBIAPRecord), 20);
        knownTypes.Add(typeof(PBLevelShuffleBag), 21);
        knownTypes.Add(typeof(PBIsland), 22);
        knownTypes.Add(typeof(PBGiftInfo), 23);
        knownTypes.Add(typeof(PBPopcorn), 24);
        // Each closed generic KeyValuePair is its own key, so KeyValuePair<string, int> and
        // KeyValuePair<string, float> are separate entries.
        knownTypes.Add(typeof(KeyValuePair<string, PBAchievementObjectiveProgress>), 25);
        knownTypes.Add(typeof(KeyValuePair<string, string>), 26);
        knownTypes.Add(typeof(KeyValuePair<string, int>), 27);
        knownTypes.Add(typeof(KeyValuePair<string, PBExhibitData>), 28);
        knownTypes.Add(typeof(PBMuseumStat), 29);
        knownTypes.Add(typeof(KeyValuePair<string, bool>), 30);
        knownTypes.Add(typeof(KeyValuePair<string, PBLevelShuffleBag>), 31);
        knownTypes.Add(typeof(KeyValuePair<string, PBIsland>), 32);
        knownTypes.Add(typeof(KeyValuePair<string, PBCollection>), 33);
        knownTypes.Add(typeof(KeyValuePair<string, float>), 34);
        knownTypes.Add(typeof(KeyValuePair<string, PBFBFriendsData>), 35);
        knownTypes.Add(typeof(KeyValuePair<string, PBCamera>), 36);
        knownTypes.Add(typeof(KeyValuePair<string, PBVehicle>), 37);
        knownTypes.Add(typeof(KeyValuePair<string, PBWalletCurrency>), 38);
        knownTypes.Add(typeof(KeyValuePair<string, PBAchievementProgress>), 39);
        knownTypes.Add(typeof(KeyValuePair<string, PBResource>), 40);
        // The int-keyed pair is a different type from any string-keyed pair, so it takes its own
        // entry.
        knownTypes.Add(typeof(KeyValuePair<int, PBLocalNotification>), 41);
        knownTypes.Add(typeof(KeyValuePair<string, PBObjectiveProgress>), 42);
        knownTypes.Add(typeof(PBObjectiveProgress), 43);
        knownTypes.Add(typeof(KeyValuePair<string, PBGiftInfo>), 44);
        knownTypes.Add(typeof(KeyValuePair<string, PBPromotionInfo>), 45);
        knownTypes.Add(typeof(PBDailySnap), 46);
        knownTypes.Add(typeof(PBFerrisWheel), 47);
        knownTypes.Add(typeof(PBLeaderboard), 48);
        knownTypes.Add(typeof(KeyValuePair<string, PBAnimalCollection>), 49);
        knownTypes.Add(typeof(KeyValuePair<int, PBCollectionSlot>), 50);
        knownTypes.Add(typeof(PBResource), 51);
        knownTypes.Add(typeof(PBLocalNotification), 52);
        knownTypes.Add(typeof(PBPromotionInfo), 53);
        knownTypes.Add(typeof(PBDailySnapSil), 54);
        // Entries added past this one still work, but they would go beyond the presized capacity.
        knownTypes.Add(typeof(PBDailySnapPrize), 55);
    }
}
