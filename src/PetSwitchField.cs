using System;
using UnityEngine;

/// <summary>
/// Changes the boxType of a player or mimic while it is inside this trigger and restores
/// defaultBoxType when it leaves.
/// </summary>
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
        UpdateCraze(other, boxType);
    }

	public virtual void OnTriggerExit(Collider other)
	{
        UpdateCraze(other, defaultBoxType);
    }

	public virtual void UpdateCraze(Collider other, BoxType boxType)
	{
        // Trigger colliders are skipped; only solid bodies change type.
        if (!other.collider.isTrigger)
        {
            PlayerInfo pi;
            pi = other.gameObject.GetComponent(typeof(PlayerInfo)) as PlayerInfo;
            if ((UnityEngine.Object)pi != (UnityEngine.Object)null)
            {
                pi.boxType = boxType;
            }
            else
            {
                MimicInfo mi;
                mi = other.gameObject.GetComponent(typeof(MimicInfo)) as MimicInfo;
                if ((UnityEngine.Object)mi != (UnityEngine.Object)null)
                {
                    mi.boxType = boxType;
                    mi.UpdateBoxInfo();
                }
            }
        }
    }
}
