/*
 * Scales the attached particle emitter's sizes and velocities by particleScale once, in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleScale : MonoBehaviour
{
	public float particleScale;
	
	public ParticleScale ()
	{
		// Defaults to 1, which leaves every scaled value unchanged.
		particleScale = 1;
	}
	
	public virtual void Start()
	{
		// Values are multiplied in place: with particleScale 2, a minSize of 0.5 becomes 1.
		particleEmitter.minSize = particleEmitter.minSize * particleScale; 
		particleEmitter.maxSize = particleEmitter.maxSize * particleScale; 
		particleEmitter.worldVelocity = particleEmitter.worldVelocity * particleScale; 
		particleEmitter.localVelocity = particleEmitter.localVelocity * particleScale; 
		particleEmitter.rndVelocity = particleEmitter.rndVelocity * particleScale; 
		particleEmitter.angularVelocity = particleEmitter.angularVelocity * particleScale; 
		particleEmitter.rndAngularVelocity = particleEmitter.rndAngularVelocity * particleScale;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
