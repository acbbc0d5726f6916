/*
 * Rebuilds a particle buffer on every frame before the base particle update runs, picking each
 * particle's texture at random from a shared pool. SpawnParticles places particles along the top
 * edge of the camera's visible world area, while LoadTextures fills or empties that pool, which
 * must hold at least one texture whenever a particle is spawned.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Linq;

namespace App
{
  internal sealed class AnimationSheet : ParticleManager
  {
    public enum LoadMode
    {
      Reset = 0,
      Append = 1,
      Skip = 2
    }

    private readonly LoadMode loadMode;

    private void SpawnParticles()
    {
      // A new array replaces the buffer on every call, and any slot the loop steps over stays
      // null.
      particleBuffer= new Particle[maxParticles];
      for (int i = EmbeddedData.ReadInt(3684); i < maxParticles; i += EmbeddedData.ReadInt(3712))
      {
        Camera2D camera = MainGame.MainCamera;
        Vector2 start = camera.ScreenToWorld(Vector2.Zero);
        Dimensions screen = Dimensions.Screen;
        Vector2 end = camera.ScreenToWorld(new Vector2(screen.Width * EmbeddedData.ReadInt(3688), (float)screen.Height));
        Texture2D texture = pooledTextures[random.Next(pooledTextures.Count)];
        Vector2 position = new Vector2((float)(random.NextDouble() * (end.X - start.X) + start.X), start.Y);
        Vector2 velocity = new Vector2(EmbeddedData.ReadFloat(3692), EmbeddedData.ReadFloat(3696));
        float angle = EmbeddedData.ReadFloat(3700);
        float angularVelocity = (float)random.NextDouble();
        // Lifetime shrinks as zoom grows and is truncated to an int; for example, a sum of 300 at
        // zoom 2 gives 150.
        float lifetime = (EmbeddedData.ReadInt(3704) + random.Next(EmbeddedData.ReadInt(3708))) / camera.Zoom;
        // Spawn new particle
        particleBuffer[i] = new Particle(texture, position, velocity, angle, angularVelocity, (int)lifetime);
      }
    }

    public override void Update()
    {
      SpawnParticles();
      base.Update();
    }
    private List<Texture2D> LoadTextures(LoadMode mode, IEnumerable<Texture2D> textures)
    {
      switch (mode)
      {
        case LoadMode.Append:
          foreach (var texture in textures)
          {
            // Only textures whose name contains "midground" join the pool, and the list returned
            // is the pool itself, not a copy.
            if(texture.Name.Contains("midground"))
              pooledTextures.Add(texture);
          }
          break;
        case LoadMode.Reset:
          pooledTextures.Clear();
          break;
        case LoadMode.Skip:
          break;
      }

      return pooledTextures;
    }
  }
}
