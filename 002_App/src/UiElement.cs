/*
 * A rectangular UI element that registers itself with its WindowManager when constructed. When
 * drawn, it stretches a texture over its bounds and then draws each visible child widget on top.
 * Children are attached with AddChild and found by tag with FindChild, and offsets relative to the
 * element can be converted to the parent's coordinates with OffsetByPosition.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace App
{
  internal class UiElement
  {
    #region fields
    private int width;
    private int height;

    private float opacity;
    private bool visible;
    private float scale;

    private Vector2 position;
    private Color color;

    public Texture2D Texture;
    private readonly string tag;
    private readonly int selectedIndex;
    private WindowManager parent;

    public List<Widget> children;
    #endregion fields

    public UiElement(WindowManager parent, int width, 
        int height, Vector2 position,
        Texture2D texture = null, float scale = 1.0f, string tag = "")
    {
      Width = width;
      Height = height;
      Position = position;
      Scale = scale;
      // Opacity is never set here, so it starts at zero and Draw renders the element fully
      // transparent until Opacity is assigned.
      Visible = EmbeddedData.ReadInt(3660) != 0;
      this.tag = tag;
      Color = Color.White;
      Parent = parent;

      // Initialize parts
      children = new List<Widget>();
      // Parent must be non-null here, and the element stays in Parent.Windows even if building the
      // texture below throws.
      Parent.Windows.Add(this);

      // Determine texture data
      if (texture != null)
      {
        Texture = texture;
      }
      else
      {
        // Create blank texture
        Texture = new Texture2D(Parent.GraphicsDevice, EmbeddedData.ReadInt(3664), EmbeddedData.ReadInt(3668));
        Color[] pixels = new Color[EmbeddedData.ReadInt(3672)];
        pixels[EmbeddedData.ReadInt(3676)] = Color.White;
        Texture.SetData<Color>(pixels);
      }
      selectedIndex = EmbeddedData.ReadInt(3680);
    }
    #region properties
    public int Width
    {
      get { return width; }
      set { width = value; }
    }
    public int Height
    {
      get { return height; }
      set { height = value; }
    }
    public float Opacity
    {
      get { return opacity; }
      set { opacity = value; }
    }
    public float Alpha => Opacity;
    public bool Visible
    {
      get { return visible; }
      set { visible = value; }
    }
    public float Scale
    {
      get { return scale; }
      set { scale = value; }
    }
    public Vector2 Position
    {
      get { return position; }
      set { position = value; }
    }
    public Color Color
    {
      get { return color; }
      set { color = value; }
    }
    public string Tag
    {
      get { return tag; }
    }
    public int SelectedIndex
    {
      get { return selectedIndex; }
    }
    public WindowManager Parent
    {
      get { return parent; }
      set { parent = value; }
    }
    #endregion properties

    #region methods
    public void Draw(SpriteBatch spriteBatch)
    {
      // The texture fills the Width by Height rectangle at the truncated position, Scale plays no
      // part, and the tint is Color multiplied by Opacity.
      spriteBatch.Draw(Texture, new Rectangle((int)Position.X, (int)Position.Y, Width, Height), Color * Opacity);

      // Draw parts
      if(children!=null)
        foreach (var child in children)
          if (child.Visible)
            child.Draw(spriteBatch);
    }
    /// <summary>
    /// Parent is assigned before AttachToParent so the child can read its parent during attach. A
    /// widget made with this element as its parent is already a child and is not added again.
    /// </summary>
    public void AddChild(Widget child)
    {
      child.Parent = this;
      child.AttachToParent();
      if (!children.Contains(child))
        children.Add(child);
    }
    public Widget FindChild(string tag)
    {
      // Returns the first child whose tag matches exactly, or null when none does.
      return children.FirstOrDefault(child => child.Tag==tag);
    }

    public Vector2 OffsetByPosition(Vector2 offset)
    {
      // Converts a local offset into the parent's coordinates; for example, with Position (10,
      // 20), an offset of (5, 5) gives (15, 25).
      return new Vector2(offset.X + Position.X, offset.Y + Position.Y);
    }
    #endregion methods
  }
}
