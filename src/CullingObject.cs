/*
 * Hides every MeshRenderer under SceneObject three seconds after start, then turns renderers back
 * on whose colliders overlap a sphere of the given radius around this object. activeObject runs
 * one such pass on demand, while FindNearestObject repeats it every frame for as long as the
 * coroutine lives.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class CullingObject : MonoBehaviour {
public GameObject SceneObject;
    public float radius = 100f;

public GameController gamecontroller;
    private Collider[] objects;


public List<MeshRenderer> AllOnObject;
public MeshRenderer[] allSceneObject;

	void Start () {
		// The call is made by method name after a three-second delay, so renaming GetAllMeshRender
		// silently stops the setup.
		Invoke("GetAllMeshRender",3f);
	}
	void GetAllMeshRender(){
		gamecontroller = FindObjectOfType<GameController>();
		allSceneObject = SceneObject.GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i < allSceneObject.Length; i++) {
			allSceneObject [i].enabled = false;
		}
		StartCoroutine(FindNearestObject());
		

	}
public void activeObject(){

         objects = Physics.OverlapSphere(transform.position, radius);
         // Only a MeshRenderer on the same GameObject as an overlapping collider is picked; a mesh
         // whose collider sits on another object, or has none, is not turned on here.
         AllOnObject = objects.Where(e => e.GetComponent<MeshRenderer>() != null).Select(d => d.GetComponent<MeshRenderer>()).ToList();
         if(AllOnObject.Count > 0){
             foreach(var g in AllOnObject){
                 g.enabled = true;
             }
         }
}
public IEnumerator FindNearestObject(){
    while (true)
         {
             objects = Physics.OverlapSphere(transform.position, radius);
             AllOnObject = objects.Where(e => e.GetComponent<MeshRenderer>() != null).Select(d => d.GetComponent<MeshRenderer>()).ToList();
             if(AllOnObject.Count > 0){
                 foreach(var g in AllOnObject){
                     g.enabled = true;
                 }
             }
             yield return null;
         }                
         
}
     
}
