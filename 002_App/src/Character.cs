/*
 * Animates a sprite character that moves across the screen and is drawn from one row of a shared
 * sprite sheet. The constructor cuts that row into four-frame sequences for each direction. Update
 * moves the character and advances the animation timer on each tick, and Draw renders the frame
 * picked by Facing and animationFrameIndex. The input overload of Update keeps an ordered list of
 * held direction keys and moves toward the newest one. Facing is read before the direction is
 * recomputed, so it lags one update behind movement.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace App
{
    public sealed class Character
    {
        public enum SpriteDirection
        {
            Up,
            Down,
            Left,
            Right
        }

        public enum CharacterState
        {
            Idle,
            Walking,
            Running
        }

        /// <summary>
        /// Milliseconds that must pass before the walk cycle advances one frame, for each moving
        /// state. Idle has no entry, so lookups only happen on the non-idle paths.
        /// </summary>
        public static Dictionary<CharacterState, int> StateDurations = new Dictionary<CharacterState, int>()
        {
            { CharacterState.Walking, 3 },
            { CharacterState.Running, 6 }
        };

        /// <summary>
        /// Width and height in pixels of one sprite-sheet cell, also used to compute frame offsets.
        /// </summary>
        public const int TileSize = 32;

        public SpriteDirection Facing { get; private set; }
        public CharacterState State { get; private set; }

        public bool IsControlledByPlayer => isControlledByPlayer;

        public string Name { get => name; set => name = value; }

        public Color NameColor { get => nameColor; set => nameColor = value; }

        private readonly Texture2D spriteSheet;
        private readonly Dictionary<SpriteDirection, Rectangle[]> frames;

        /// <summary>
        /// Index 0 to 3 into the current direction's frame array. Update and Draw both wrap it back
        /// to 0 once it passes 3.
        /// </summary>
        private int animationFrameIndex;

        private readonly int id;

        private int timeElapsedSinceLastMove;

        private int moveSpeed;
        /// <summary>
        /// A public field rather than a property, so Update can change Position.X and Position.Y in
        /// place; a property returning the Vector2 struct would not allow that.
        /// </summary>
        public Vector2 Position;

        /// <summary>
        /// Held direction keys in press order, newest last. It is created only for
        /// player-controlled characters, so the input overload of Update needs isControlledByPlayer
        /// to be true.
        /// </summary>
        private readonly List<int> movementInput;
        private SpriteDirection? movementDirection;
        private readonly bool isControlledByPlayer;
        private string name;
        private Color nameColor;

        public Character(int id, Texture2D spriteSheet, Vector2 position, string name = null, bool isControlledByPlayer = false)
        {
            this.id = id;
            this.spriteSheet = spriteSheet;
            this.Position = position;

            Facing = SpriteDirection.Down;
            State = CharacterState.Idle;

            // Starts at the walking frame delay of 3 ms until an update picks one from the current
            // state.
            moveSpeed = StateDurations[CharacterState.Walking];

            this.isControlledByPlayer = isControlledByPlayer;

            Name = name;
            NameColor = Color.DarkSlateBlue;

            frames = new Dictionary<SpriteDirection, Rectangle[]>();
            int x = 0;

            // Casting x to SpriteDirection relies on the enum order Up, Down, Left, Right being 0
            // to 3. Each direction owns a block four tiles wide, and the id picks the row. For
            // Left with id 1, the frames sit at x 256, 288, 256, 352 and y 32, giving an idle,
            // step, idle, step cycle.
            while (x < Enum.GetValues(typeof(SpriteDirection)).Length)
            {
                frames.Add((SpriteDirection)x, new Rectangle[]
                {
                // idle
                new Rectangle(x * TileSize * 4, id * TileSize, TileSize, TileSize),
                // walk
                new Rectangle(x * TileSize * 4 + TileSize, id * TileSize, TileSize, TileSize),
                // idle
                new Rectangle(x * TileSize * 4, id * TileSize, TileSize, TileSize),
                // walk
                new Rectangle(x * TileSize * 4 + 3 * TileSize, id * TileSize, TileSize, TileSize)
                });

                x++;
            }

            if (isControlledByPlayer)
            {
                movementInput = new List<int>();
            }
        }

        public void Update(GameTime gameTime)
        {
            // Milliseconds is the millisecond component of the elapsed TimeSpan, which equals the
            // full elapsed time for any tick shorter than one second.
            timeElapsedSinceLastMove += gameTime.ElapsedGameTime.Milliseconds;

            // Uses the direction from the previous update, or Down before any movement.
            Facing = movementDirection ?? SpriteDirection.Down;

            State = CharacterState.Idle;

            if (State != CharacterState.Idle)
            {
                movementDirection = SpriteDirection.Down;

                switch (movementDirection)
                {
                    case SpriteDirection.Up:
                        Position.Y -= (int)State;
                        break;
                    case SpriteDirection.Down:
                        Position.Y += (int)State;
                        break;
                    case SpriteDirection.Left:
                        Position.X -= (int)State;
                        break;
                    case SpriteDirection.Right:
                        Position.X += (int)State;
                        break;
                }

                moveSpeed = StateDurations[State];

                if (timeElapsedSinceLastMove > moveSpeed)
                {
                    timeElapsedSinceLastMove = 0;

                    animationFrameIndex++;

                    if (animationFrameIndex > 3)
                    {
                        animationFrameIndex = 0;
                    }
                }
            }
            else
            {
                animationFrameIndex = 0;
            }
        }

        public void Update(GameTime gameTime, InputState input)
        {
            timeElapsedSinceLastMove += gameTime.ElapsedGameTime.Milliseconds;

            Facing = movementDirection ?? SpriteDirection.Down;

            // A camera command overrides movement; otherwise any held direction key means walking.
            State = input.HasCameraCommand() ? CharacterState.Idle : input.AnyDirectionPressed() ? CharacterState.Walking : CharacterState.Idle;

            // Opposite keys held together cancel out and leave the character idle.
            if (input.UpPressed && input.DownPressed || input.LeftPressed && input.RightPressed)
            {
                State = CharacterState.Idle;
            }

            if (State != CharacterState.Idle)
            {
                // Each newly held key is appended only once, so the list keeps the order in which
                // keys were pressed.
                if (input.UpPressed)
                {
                    if (!movementInput.Contains((int)SpriteDirection.Up))
                    {
                        movementInput.Add((int)SpriteDirection.Up);
                    }
                }

                if (input.DownPressed)
                {
                    if (!movementInput.Contains((int)SpriteDirection.Down))
                    {
                        movementInput.Add((int)SpriteDirection.Down);
                    }
                }

                if (input.LeftPressed)
                {
                    if (!movementInput.Contains((int)SpriteDirection.Left))
                    {
                        movementInput.Add((int)SpriteDirection.Left);
                    }
                }

                if (input.RightPressed)
                {
                    if (!movementInput.Contains((int)SpriteDirection.Right))
                    {
                        movementInput.Add((int)SpriteDirection.Right);
                    }
                }

                // Released keys are dropped, leaving only the held keys in press order.
                if (!input.UpPressed)
                {
                    if (movementInput.Contains((int)SpriteDirection.Up))
                    {
                        movementInput.Remove((int)SpriteDirection.Up);
                    }
                }

                if (!input.DownPressed)
                {
                    if (movementInput.Contains((int)SpriteDirection.Down))
                    {
                        movementInput.Remove((int)SpriteDirection.Down);
                    }
                }

                if (!input.LeftPressed)
                {
                    if (movementInput.Contains((int)SpriteDirection.Left))
                    {
                        movementInput.Remove((int)SpriteDirection.Left);
                    }
                }

                if (!input.RightPressed)
                {
                    if (movementInput.Contains((int)SpriteDirection.Right))
                    {
                        movementInput.Remove((int)SpriteDirection.Right);
                    }
                }

                // The newest held key wins. Holding Up and then pressing Right gives [Up, Right]
                // and moves right; releasing Right leaves [Up], and movement returns to up.
                movementDirection = (SpriteDirection)movementInput[movementInput.Count - 1];

                // The step size is the state's enum value, so Walking moves one pixel per update
                // and Running moves two.
                switch (movementDirection)
                {
                    case SpriteDirection.Up:
                        Position.Y -= (int)State;
                        break;
                    case SpriteDirection.Down:
                        Position.Y += (int)State;
                        break;
                    case SpriteDirection.Left:
                        Position.X -= (int)State;
                        break;
                    case SpriteDirection.Right:
                        Position.X += (int)State;
                        break;
                }

                moveSpeed = StateDurations[State];

                // With ticks of about 16 ms and a walking delay of 3 ms, the frame advances on
                // every update and runs through all four frames every four updates.
                if (timeElapsedSinceLastMove > moveSpeed)
                {
                    timeElapsedSinceLastMove = 0;

                    animationFrameIndex++;

                    if (animationFrameIndex > 3)
                    {
                        animationFrameIndex = 0;
                    }
                }
            }
            else 
            {
                // Standing still shows frame 0, the idle pose for the facing direction.
                animationFrameIndex = 0;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Keeps the index inside the four-element frame array even if it was left out of
            // range.
            if (animationFrameIndex > 3)
            {
                animationFrameIndex = 0;
            }

            // Draws the cell for the facing direction and current frame at Position, tinted
            // WhiteSmoke, unrotated, unscaled and at layer depth 1.
            spriteBatch.Draw(
                spriteSheet,
                Position,
                frames[Facing][animationFrameIndex],
                Color.WhiteSmoke,
                0f,
                Vector2.Zero,
                1f,
                SpriteEffects.None,
                1f
            );
        }
    }
}
