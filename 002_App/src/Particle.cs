using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace App
{
	/// <summary>
	/// Keeps a buffer of particles and a pool of textures to give them; Update advances them.
	/// </summary>
	internal abstract class ParticleManager
	{
		protected Particle[] particleBuffer;
		protected int maxParticles;
		protected List<Texture2D> pooledTextures = new List<Texture2D>();
		protected Random random = new Random();

		public virtual void Update()
		{
			foreach (Particle particle in particleBuffer)
				particle?.Update();
		}
	}

	/// <summary>
	/// Moves by its velocity and turns by its angular velocity once an update, for lifetime updates.
	/// </summary>
	internal sealed class Particle
	{
		public Particle(Texture2D texture, Vector2 position, Vector2 velocity, float angle, float angularVelocity, int lifetime)
		{
			Texture = texture;
			Position = position;
			Velocity = velocity;
			Angle = angle;
			AngularVelocity = angularVelocity;
			Lifetime = lifetime;
		}

		public Texture2D Texture { get; }
		public Vector2 Position { get; private set; }
		public Vector2 Velocity { get; }
		public float Angle { get; private set; }
		public float AngularVelocity { get; }
		public int Lifetime { get; private set; }

		public void Update()
		{
			if (Lifetime <= 0)
				return;
			Position += Velocity;
			Angle += AngularVelocity;
			Lifetime--;
		}
	}
}
