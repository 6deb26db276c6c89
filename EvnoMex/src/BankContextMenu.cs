/*
 * Uses ContextMenuController's inherited behaviour unchanged and adds no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class BankContextMenu : ContextMenuController {
}
