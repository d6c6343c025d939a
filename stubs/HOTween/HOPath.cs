// Small working replacement of HOTween: HOPath, the component that holds a path's points as the scene sets them
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween.Path
{
	public class HOPath : MonoBehaviour
	{
		public List<Vector3> points = new List<Vector3>();
		public PathType pathType = PathType.Curved;

		public PlugVector3Path MakePlugVector3Path()
		{
			return new PlugVector3Path(points.ToArray(), pathType);
		}
	}
}
