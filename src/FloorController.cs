/*
 * Calls Activate, DeActivate or Show on every Floor in the inspector-assigned list, in list order.
 */
using UnityEngine;
using System.Collections.Generic;

public class FloorController : MonoBehaviour {

	public List<Floor> FloorList;

	public void ActivateAllFloor(){

		foreach (Floor floor in FloorList) {
			floor.Activate ();
		}
	}

	public void DeActivateAllFloor(){

		foreach (Floor floor in FloorList) {
			floor.DeActivate ();
		}
	}

	public void ShowAllFloor(){

		foreach (Floor floor in FloorList) {
			floor.Show ();
		}
	}
}
