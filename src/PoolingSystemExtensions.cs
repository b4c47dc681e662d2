/*
 * Extension methods that forward GameObject and Component calls to the static PoolingSystem, so
 * pooled objects can be released, played or recycled directly on the object.
 */
using UnityEngine;

public static class PoolingSystemExtensions{
	public static void DestroyAPS(this GameObject myobject){
		PoolingSystem.DestroyAPS (myobject);
	}
	public static void PlayEffect(this GameObject particleEffect,int particlesAmount) {
		PoolingSystem.PlayEffect (particleEffect,particlesAmount);
	}
	public static void PlaySound(this GameObject soundSource) {
		PoolingSystem.PlaySound (soundSource);
	}
	public static void Recycle(this Component pooledObject){
		PoolingSystem.DestroyAPS (pooledObject.gameObject);
	}
}
