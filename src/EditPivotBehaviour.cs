using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

[ExecuteInEditMode]
[AddComponentMenu("Mesh/Edit Pivot")]
public class EditPivotBehaviour : MonoBehaviour {

}
