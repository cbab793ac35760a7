/*
 * Changes the box type of a solid player or mimic body while it is inside this trigger: entering
 * sets boxType and leaving sets defaultBoxType. A mimic also gets UpdateBoxInfo called so it can
 * refresh itself.
 */
using System;
using UnityEngine;

[Serializable]
public class PetSwitchField : MonoBehaviour
{
	public BoxType boxType;

	public BoxType defaultBoxType;

	public virtual void OnTriggerStay(Collider other)
	{
        
    }

	public virtual void OnTriggerEnter(Collider other)
	{
        UpdateBoxType(other, boxType);
    }

	public virtual void OnTriggerExit(Collider other)
	{
        UpdateBoxType(other, defaultBoxType);
    }

	public virtual void UpdateBoxType(Collider other, BoxType boxType)
	{
        // Trigger colliders are skipped, so only solid bodies switch. A PlayerInfo is looked for
        // first, so an object with both components updates only the player.
        if (!other.collider.isTrigger)
        {
            PlayerInfo pi = other.gameObject.GetComponent(typeof(PlayerInfo)) as PlayerInfo;
            if (pi != null)
            {
                pi.boxType = boxType;
            }
            else
            {
                MimicInfo mi = other.gameObject.GetComponent(typeof(MimicInfo)) as MimicInfo;
                if (mi != null)
                {
                    mi.boxType = boxType;
                    mi.UpdateBoxInfo();
                }
            }
        }
    }
}
