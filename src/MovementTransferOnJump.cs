/*
 * Lists the options for carrying movement into a jump.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public enum MovementTransferOnJump
{
	None,
	InitTransfer,
	PermaTransfer,
	PermaLocked
}
