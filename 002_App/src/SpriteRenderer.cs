/*
 * Renders a scene into screen-sized offscreen render targets: a layer of tiles and characters, a
 * shadow layer and a glow layer drawn from a shared list of light sources. Each Render method
 * binds its own target, clears it, draws through the caller's SpriteBatch with the main camera
 * transform, then restores the back buffer and returns that target for the caller to combine.
 * Lights arrive separately through SetLights, and until then the shadow and glow passes return
 * only their cleared targets. Configure swaps characters and tile set while the targets stay the
 * same.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace App
{
    internal sealed class SpriteRenderer
    {
        /// <summary>
        /// Read once at construction, and every target is created at this size, so the targets keep
        /// it for this renderer's lifetime.
        /// </summary>
        private readonly int width;
        private readonly int height;
        private readonly GraphicsDevice graphicsDevice;
        /// <summary>
        /// Held by reference, so items the caller adds to or removes from this list appear in the
        /// next RenderLayer.
        /// </summary>
        private List<Character> characters;
        private readonly RenderTarget2D layerTarget;
        private readonly RenderTarget2D shadowTarget;
        private readonly RenderTarget2D glowTarget;
        private readonly RenderTarget2D spareTarget;
        private TileSet tileSet;
        /// <summary>
        /// Stays null until SetLights is called, and null makes both light passes skip drawing.
        /// </summary>
        private List<LightSource> lights;

        public SpriteRenderer(GraphicsDevice graphicsDevice, List<Character> characters, TileSet tileSet)
        {
            width = Dimensions.Screen.Width;
            height = Dimensions.Screen.Height;
            this.graphicsDevice = graphicsDevice;
            this.characters = characters;
            this.tileSet = tileSet;
            layerTarget = new RenderTarget2D(graphicsDevice, width, height);
            shadowTarget = new RenderTarget2D(graphicsDevice, width, height);
            glowTarget = new RenderTarget2D(graphicsDevice, width, height);
            spareTarget = new RenderTarget2D(graphicsDevice, width, height);
        }

        /// <summary>
        /// Replaces only what RenderLayer draws; render targets and lights are kept.
        /// </summary>
        public void Configure(List<Character> characters, TileSet tileSet)
        {
            this.characters = characters;
            this.tileSet = tileSet;
        }

        public RenderTarget2D RenderShadow(SpriteBatch spriteBatch, Texture2D texture, int alpha)
        {
            // Alpha above a limit read from EmbeddedData is replaced by another stored value,
            // while lower values, negative ones included, pass through unchanged.
            if (alpha > EmbeddedData.ReadInt(468))
            {
                alpha = EmbeddedData.ReadInt(472);
            }

            graphicsDevice.SetRenderTarget(shadowTarget);
            // The clamped alpha is used only for this clear colour; each light's darkness comes
            // from its Intensity instead.
            graphicsDevice.Clear(new Color(EmbeddedData.ReadInt(476), EmbeddedData.ReadInt(480), EmbeddedData.ReadInt(484), alpha));
            if (lights == null)
            {
                // Every exit path, early ones included, switches the device back to the back
                // buffer so later draws do not land in this offscreen layer.
                graphicsDevice.SetRenderTarget(null);
                /* Exit before we start the draw */
                return shadowTarget;
            }
            // Only the alpha channel's blending is set here; the colour fields keep BlendState's
            // defaults.
            BlendState blendState = new BlendState
            {
                AlphaBlendFunction = (BlendFunction)EmbeddedData.ReadInt(488),
                AlphaSourceBlend = (Blend)EmbeddedData.ReadInt(492),
                AlphaDestinationBlend = (Blend)EmbeddedData.ReadInt(496)
            };
            spriteBatch.Begin((SpriteSortMode)EmbeddedData.ReadInt(500), blendState, null, null, null, null, MainGame.MainCamera.Transform);
            foreach (LightSource light in lights)
            {
                // The same scale applies to both axes, so the light texture keeps its aspect
                // ratio.
                float scaledWidth = texture.Width * GetScale(texture, light.Size);
                float scaledHeight = texture.Height * GetScale(texture, light.Size);
                // Shifts the sprite from the light's Position by an amount derived from its scaled
                // size and stored constants.
                Vector2 position = new Vector2(light.Position.X - (scaledWidth - EmbeddedData.ReadFloat(504)) / EmbeddedData.ReadFloat(508), light.Position.Y - (scaledHeight - EmbeddedData.ReadFloat(512)) / EmbeddedData.ReadFloat(516));
                // Position is computed for disabled lights too, but only enabled ones are drawn.
                if (light.Enabled)
                {
                    spriteBatch.Draw(texture, position, null, Color.Black * light.Intensity, EmbeddedData.ReadFloat(520), Vector2.Zero, GetScale(texture, light.Size), (SpriteEffects)EmbeddedData.ReadInt(524), EmbeddedData.ReadFloat(528));
                }
            }
            spriteBatch.End();
            // Disposed only after End, because the batch still refers to this state until then.
            blendState.Dispose();
            graphicsDevice.SetRenderTarget(null);
            return shadowTarget;
        }

        public RenderTarget2D RenderGlow(SpriteBatch spriteBatch, Texture2D texture, int alpha)
        {
            if (alpha > EmbeddedData.ReadInt(532))
            {
                alpha = EmbeddedData.ReadInt(536);
            }

            graphicsDevice.SetRenderTarget(glowTarget);
            // Unlike the shadow pass, the whole clear colour comes from EmbeddedData and the alpha
            // argument is not used here.
            graphicsDevice.Clear(new Color(EmbeddedData.ReadInt(540), EmbeddedData.ReadInt(544), EmbeddedData.ReadInt(548), EmbeddedData.ReadInt(552)));
            if (lights == null)
            {
                graphicsDevice.SetRenderTarget(null);
                /* Exit before we start the draw */
                return glowTarget;
            }
            // Besides alpha, this pass also sets the colour blend function and source factor.
            BlendState blendState = new BlendState
            {
                AlphaBlendFunction = (BlendFunction)EmbeddedData.ReadInt(556),
                AlphaSourceBlend = (Blend)EmbeddedData.ReadInt(560),
                AlphaDestinationBlend = (Blend)EmbeddedData.ReadInt(564),
                ColorBlendFunction = (BlendFunction)EmbeddedData.ReadInt(568),
                ColorSourceBlend = (Blend)EmbeddedData.ReadInt(572)
            };
            spriteBatch.Begin((SpriteSortMode)EmbeddedData.ReadInt(576), blendState, null, null, null, null, MainGame.MainCamera.Transform);
            foreach (LightSource light in lights)
            {
                float scaledWidth = texture.Width * GetScale(texture, light.Size);
                float scaledHeight = texture.Height * GetScale(texture, light.Size);
                Vector2 position = new Vector2(light.Position.X - (scaledWidth - EmbeddedData.ReadFloat(580)) / EmbeddedData.ReadFloat(584), light.Position.Y - (scaledHeight - EmbeddedData.ReadFloat(588)) / EmbeddedData.ReadFloat(592));
                if (light.Enabled)
                {
                    // Color times a float scales all four channels, so the tint grows with alpha:
                    // at alpha 0 every light is drawn as transparent black.
                    spriteBatch.Draw(texture, position, null, light.Color * EmbeddedData.ReadFloat(596) * (alpha / EmbeddedData.ReadFloat(600)), EmbeddedData.ReadFloat(604), Vector2.Zero, GetScale(texture, light.Size), (SpriteEffects)EmbeddedData.ReadInt(608), EmbeddedData.ReadFloat(612));
                }
            }
            spriteBatch.End();
            blendState.Dispose();
            graphicsDevice.SetRenderTarget(null);
            return glowTarget;
        }

        /// <summary>
        /// Drawn width equals texture.Width times this, which is the stored factor times size, so a
        /// 64-pixel and a 256-pixel texture with the same size cover the same width.
        /// </summary>
        private static float GetScale(Texture2D texture, int size = 1)
        {
            return EmbeddedData.ReadFloat(616) * size / texture.Width;
        }

        public RenderTarget2D RenderLayer(SpriteBatch spriteBatch)
        {
            graphicsDevice.SetRenderTarget(layerTarget);
            // Cleared to opaque black even when there is no tile set, so the returned target is
            // never stale.
            graphicsDevice.Clear(Color.Black);
            if (tileSet == null)
            {
                graphicsDevice.SetRenderTarget(null);
                /* Exit before we start the draw */
                return layerTarget;
            }
            // Point sampling with clamped addressing keeps texels from being blended with their
            // neighbours.
            spriteBatch.Begin((SpriteSortMode)EmbeddedData.ReadInt(620), null, SamplerState.PointClamp, null, null, null, MainGame.MainCamera.Transform);
            tileSet.Draw(spriteBatch);
            // Characters go in ascending Y order, and OrderBy keeps list order for equal Y, so
            // with a sort mode that keeps submission order, those further down cover those above.
            foreach (Character character in characters.OrderBy(c => c.Position.Y))
            {
                character.Draw(spriteBatch);
            }
            // The tile set is drawn a second time after the characters, with a flag read from
            // EmbeddedData, so tiles from this pass can appear over them.
            tileSet.Draw(spriteBatch, EmbeddedData.ReadInt(624) != 0);
            spriteBatch.End();
            graphicsDevice.SetRenderTarget(null);
            return layerTarget;
        }

        /// <summary>
        /// Stores the list by reference; passing null turns off drawing in both light passes.
        /// </summary>
        public void SetLights(List<LightSource> lights)
        {
            this.lights = lights;
        }
    }
}
