/*
 * Registers a line with VectorManager under this transform and draws it once in Setup. OnDestroy
 * removes the registration and destroys the line, guarded so this teardown runs only once.
 */
using UnityEngine;
using Vectrosity;


[AddComponentMenu("Vectrosity/VisibilityControlAlways")]
public class VisibilityControlAlways : MonoBehaviour
{	
	public RefInt objectNumber	{ get { return m_objectNumber; } }

	RefInt m_objectNumber;
	VectorLine m_vectorLine;
	bool m_destroyed;

	public void Setup (VectorLine line)
	{
		VectorManager.VisibilitySetup(transform, line, out m_objectNumber);
		VectorManager.DrawArrayLine2(m_objectNumber.i);
		m_vectorLine = line;
	}
	
	void OnDestroy ()
	{
		if (m_destroyed) return;
		m_destroyed = true;
		VectorManager.VisibilityRemove(m_objectNumber.i);
		VectorLine.Destroy(ref m_vectorLine);
	}
}
