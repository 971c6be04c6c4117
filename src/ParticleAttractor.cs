using DG.Tweening;
using UnityEngine;

/// <summary>
/// A burst of particles that flies from where it is placed to its target.
/// </summary>
public class ParticleAttractor : MonoBehaviour
{
	public Vector3 target;

	public void Play()
	{
		transform.DOMove(target, 1f).SetEase(Ease.InQuad);
	}
}
