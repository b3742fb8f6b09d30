/*
 * Plays the Up trigger on enable, then returns the object to the pool after _lifeTime seconds.
 */
using UnityEngine;

public class CGoldUpAnim : MonoBehaviour
{
	public Animator _anim;
	public float _lifeTime;
	private void OnEnable()
	{
		_anim.SetTrigger("Up");
		Invoke("Die", _lifeTime);
	}

	private void Die()
	{
		CObjectPool.current.PoolObject(gameObject);
	}
}
