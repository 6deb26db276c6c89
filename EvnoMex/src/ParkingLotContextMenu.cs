/*
 * Inherits all ContextMenuController behaviour as is and declares nothing of its own.
 */
using UnityEngine;

public class ParkingLotContextMenu : ContextMenuController {

}
