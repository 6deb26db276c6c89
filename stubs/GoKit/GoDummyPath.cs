// Stand-in for GoKit's GoDummyPath: a component holding a path's nodes, as laid out in the editor.
using System.Collections.Generic;
using UnityEngine;

public class GoDummyPath : MonoBehaviour
{
	public List<Vector3> nodes = new List<Vector3>();
}
