/*
 * Rectangular UI control that adds itself to a parent UiElement's children and hit-tests the mouse
 * to raise protected click, enter and leave events. Hit tests use ModifiedPosition, which equals
 * Position until AttachToParent offsets it through the parent. Callers poll TryClick and
 * UpdateHover with the current InputState, and these route into the overridable On* methods.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace App {
    internal class Widget {

        #region Properties

        /// <summary>
        /// Only refreshed by TryClick, from ModifiedPosition and the current size; UpdateHover
        /// builds its own rectangle and leaves this untouched.
        /// </summary>
        public Rectangle Bounds;

        public Vector2 Position {
            get { return position; }
            set { position = value; }
        }

        public UiElement Parent {
            get { return parent; }
            set { parent = value; }
        }

        public int Width { get { return width; } set { width = value; } }
        public int Height { get { return height; } set { height = value; } }

        public bool Visible { get { return visible; } set { visible = value; } }
        public Color Color { get { return color; } set { color = value; } }
        public string Tag { get { return tag; } }

        protected Vector2 ModifiedPosition { get; set; }
        protected Texture2D Texture { get; set; }

        public ButtonHandlers handlers;

        #endregion

        #region Fields

        private Vector2 position;
        private UiElement parent;
        private int width;
        private int height;
        private bool visible;
        private Color color;
        private readonly string tag;
        /// <summary>
        /// Remembers whether the mouse was inside on the previous UpdateHover call, so MouseLeft
        /// fires once on the exit call.
        /// </summary>
        private bool hovering;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of the Widget class.
        /// </summary>
        /// <param name="parent">The parent</param>
        /// <param name="width">The width</param>
        /// <param name="height">The height</param>
        /// <param name="position">The position</param>
        /// <param name="texture">The texture</param>
        /// <param name="tag">The tag</param>
        public Widget(
            UiElement parent,
            int width,
            int height,
            Vector2 position,
            Texture2D texture = null,
            string tag = "") 
        {
            Width = width;
            Height = height;
            Position = position;
            this.tag = tag;

            ModifiedPosition = position;
            Color = Color.White;

            // add this control to the parent handling this
            Parent = parent;
            // Parent must be non-null; this list is the one OnClick walks to clear sibling
            // selections.
            Parent.children.Add(this);

            // Each handler starts as an empty delegate, so it is a no-op rather than null.
            handlers.Idle = () => { };
            handlers.Pressed = () => { };
            handlers.Released = () => { };

            if (texture != null) {
                Texture = texture;
            }
            else {
                // Without a texture, a single white pixel is made on the grandparent's graphics
                // device, which a sprite batch can stretch and tint with Color.
                Texture = new Texture2D(Parent.Parent.GraphicsDevice, 1, 1);
                Color[] data = new Color[1 * 1];
                data[0] = Color.White;
                Texture.SetData(data);
            }
        }

        #endregion

        #region Events

        protected event WidgetEventHandler Click;

        protected event WidgetEventHandler MouseEntered;

        protected event WidgetEventHandler MouseLeft;

        protected delegate void WidgetEventHandler(object sender, EventArgs e);

        #endregion

        /// <summary>
        /// With no parent, ModifiedPosition keeps its previous value.
        /// </summary>
        public void AttachToParent() {
            if (Parent != null) {
                ModifiedPosition = Parent.OffsetByPosition(Position);
            }
        }

        /// <summary>
        /// Draws the control
        /// </summary>
        /// <param name="spriteBatch">The active sprite batch</param>
        public virtual void Draw(SpriteBatch spriteBatch) {
        }

        public bool TryClick(InputState input) {
            // A hidden parent blocks clicks on all its widgets, while UpdateHover has no such
            // check.
            if (!Parent.Visible) return false;

            Bounds = new Rectangle((int)ModifiedPosition.X, (int)ModifiedPosition.Y, Width, Height);

            if (input.LeftClicked) {
                // is mouse inside this controls bounds
                if (input.IsMouseOver(new Rectangle((int)ModifiedPosition.X, (int)ModifiedPosition.Y, Width, Height))) {
                    OnClick(EventArgs.Empty);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true while the mouse is inside and once more on the call where it leaves;
        /// MouseEntered fires on every call while inside, not just on entry.
        /// </summary>
        public bool UpdateHover(InputState input) {
            // is mouse inside this controls bounds
            if (input.IsMouseOver(new Rectangle((int)ModifiedPosition.X, (int)ModifiedPosition.Y, Width, Height))) {
                OnMouseEntered(EventArgs.Empty);
                hovering = true;
                return true;
            }

            if (hovering) {
                OnMouseLeft(EventArgs.Empty);
                hovering = false;
                return true;
            }

            return hovering;
        }

        protected virtual void OnClick(EventArgs e) {
            // For EntityWidget instances the click makes this widget the only selected one among
            // the parent's children, clearing every sibling first and then setting itself.
            if (this as EntityWidget != null) {
                foreach (Widget child in Parent.children) {
                    ((EntityWidget)child).Selected = false;
                }

                ((EntityWidget)this).Selected = true;
            }

            // Subscribers are notified after the selection change, so handlers see the updated
            // Selected state.
            Click?.Invoke(this, e);
        }

        protected virtual void OnMouseEntered(EventArgs e) {
            MouseEntered?.Invoke(this, e);
        }

        protected virtual void OnMouseLeft(EventArgs e) {
            MouseLeft?.Invoke(this, e);
        }
        
    }
}
