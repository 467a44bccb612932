/*
 * Draws a path in the editor through this object's descendants.
 */
using UnityEngine;
using System.Collections.Generic;

public class EditorPathScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	Transform[] children ;
		   public List<Transform> path_objs = new List<Transform>();
	void OnDrawGizmos()
	{
	
		// The search includes this transform itself and nested descendants in hierarchy order; the
		// check below drops only the root.
		children = GetComponentsInChildren<Transform>(); 
		path_objs.Clear();
					
					
					  foreach (Transform       path_obj in children) {
							if( path_obj != transform)
							{
						   path_objs.Add(path_obj);
						   }
					} 
					
					// Links each node to the one before it; the first node gets no sphere.
					for (int i = 0; i < path_objs.Count; i++) {
						     Vector3 node = path_objs[i].position;
						     if( i >0)
						      {
							         Vector3 prev = path_objs[i-1].position;
							         Gizmos.DrawLine(prev,node);
							         Gizmos.DrawSphere(node, 0.2f);
							    }
							 
							}
	}
}
