/*
 * Unity component holding a radius and, while its object is selected in the editor, drawing it as
 * a green wire sphere at the object's position.
 */
using UnityEngine;


namespace UnityChan
{
	public class SpringCollider : MonoBehaviour
	{
		public float radius = 0.5f;

		private void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.green;
			// Drawn in world units with the default gizmo matrix, so the object's scale does not
			// enlarge the sphere.
			Gizmos.DrawWireSphere(transform.position,radius);
		}
	}
}
