/*
 * Keeps a 2D view position, zoom and rotation, and turns them into a world-to-screen matrix that
 * both coordinate conversions use. HandleMovement is the per-frame entry point. It moves Position
 * and steps Zoom from the input flags, then derives a floored offset from the current display
 * resolution and writes it to the shared Core.CameraOffset. Tuning values are read from
 * EmbeddedData at fixed offsets on each use.
 */
using System;
using Microsoft.Xna.Framework;

namespace App;

public sealed class Camera2D
{
    public const float MinZoom = 0.1f;
    public const float MaxZoom = 5f;
    public const float DefaultZoom = 1f;

    /// <summary>
    /// A public field rather than a property, so HandleMovement can change X and Y in place; a
    /// property would return a copy, and Position.Y -= speed would not compile.
    /// </summary>
    public Vector2 Position;

    private float _zoom;
    private float _rotation;
    private const float BaseScale = 1f;
    private int _viewportWidth;
    private int _viewportHeight;

    public Camera2D(float initialZoom = DefaultZoom) =>
        Zoom = initialZoom;

    public float Zoom
    {
        get => _zoom;
        private set => _zoom = value;
    }

    public float Rotation
    {
        get => _rotation;
        set => _rotation = value;
    }

    public int ViewportWidth
    {
        get => _viewportWidth;
        set => _viewportWidth = value;
    }

    public int ViewportHeight
    {
        get => _viewportHeight;
        set => _viewportHeight = value;
    }

    public Vector2 ViewportCenter =>
        new(
            ViewportWidth * EmbeddedData.ReadFloat(4296),
            ViewportHeight * EmbeddedData.ReadFloat(4300)
        );

    /// <summary>
    /// Row vectors apply these left to right: shift by the negated Position, rotate about Z, scale
    /// by Zoom, then move to ViewportCenter. The int casts truncate toward zero, so X 3.7 shifts by
    /// -3 and X -3.7 shifts by +3.
    /// </summary>
    public Matrix TransformMatrix =>
        Matrix.CreateTranslation(-(int)Position.X, -(int)Position.Y, EmbeddedData.ReadFloat(4304)) *
        Matrix.CreateRotationZ(Rotation) *
        Matrix.CreateScale(new Vector3(Zoom, Zoom, EmbeddedData.ReadFloat(4308))) *
        Matrix.CreateTranslation(new Vector3(ViewportCenter, EmbeddedData.ReadFloat(4312)));

    public Matrix Transform => TransformMatrix;

    public void AdjustZoom(float amount)
    {
        // There is no upper bound here; only a result below the embedded floor is replaced, by a
        // separately read value.
        Zoom += amount;

        if (Zoom < EmbeddedData.ReadFloat(4316))
            Zoom = EmbeddedData.ReadFloat(4320);
    }

    /// <summary>
    /// Stores any value unchecked, as the constructor does; only AdjustZoom and HandleMovement test
    /// Zoom against thresholds.
    /// </summary>
    public void SetZoom(float amount) => Zoom = amount;

    public void MoveToward(
        Vector2 amount,
        Vector2 mapSize,
        bool clampToMap = false
    )
    {
        // mapSize is ignored unless clampToMap is set. Position (10,20) plus amount (5,-3) gives
        // (15,17) before clamping.
        var newPosition = Position + amount;

        Position = clampToMap ? ClampToMap(newPosition, mapSize) : newPosition;
    }

    public Rectangle GetVisibleBounds()
    {
        // Only two corners are mapped, so with nonzero Rotation the result is the box between
        // them. Casts truncate: corners (10.6,4.2) and (50.9,30.1) give X 10, Y 4, width 40,
        // height 25.
        var topLeft = ScreenToWorld(Vector2.Zero);
        var bottomRight = ScreenToWorld(new(ViewportWidth, ViewportHeight));

        return new((int)topLeft.X, (int)topLeft.Y, (int)(bottomRight.X - topLeft.X), (int)(bottomRight.Y - topLeft.Y));
    }

    public void SetPosition(Vector2 position) => Position = position;

    private Vector2 ClampToMap(Vector2 position, Vector2 mapSize)
    {
        Vector2 cameraMax = default;
        // Each upper bound scales the map size and subtracts the visible extent (viewport over
        // Zoom) divided by an embedded factor; Vector2.Clamp then limits each axis on its own.
        cameraMax.X = mapSize.X * EmbeddedData.ReadFloat(4324) - ViewportWidth / Zoom / EmbeddedData.ReadFloat(4328);
        cameraMax.Y = mapSize.Y * EmbeddedData.ReadFloat(4332) - ViewportHeight / Zoom / EmbeddedData.ReadFloat(4336);

        return Vector2.Clamp(position, new(ViewportWidth / Zoom / EmbeddedData.ReadFloat(4340), ViewportHeight / Zoom / EmbeddedData.ReadFloat(4344)), cameraMax);
    }

    public Vector2 WorldToScreen(Vector2 worldPosition) => Vector2.Transform(worldPosition, TransformMatrix);

    public Vector2 ScreenToWorld(Vector2 screenPosition) => Vector2.Transform(screenPosition, Matrix.Invert(TransformMatrix));

    public void HandleMovement(InputState input)
    {
        // Speed is a base amount plus one of two extras chosen by IsFastMove. Opposite keys
        // cancel, and diagonals move both axes at full speed.
        var baseSpeed = EmbeddedData.ReadInt(4348);
        var extraSpeed = input.IsFastMove ? EmbeddedData.ReadInt(4356) : EmbeddedData.ReadInt(4352);
        var speed = baseSpeed + extraSpeed;

        if (input.IsMoveUp || input.IsMoveUpAlt)
            Position.Y -= speed;

        if (input.IsMoveDown || input.IsMoveDownAlt)
            Position.Y += speed;

        if (input.IsMoveLeft || input.IsMoveLeftAlt)
            Position.X -= speed;

        if (input.IsMoveRight || input.IsMoveRightAlt)
            Position.X += speed;

        if (input.IsZoomIn)
        {
            // Zoom only grows while below a ceiling, with a step size chosen by whether it has
            // reached a threshold.
            if (Zoom < EmbeddedData.ReadFloat(4360))
            {
                if (Zoom >= EmbeddedData.ReadFloat(4364))
                    Zoom = Zoom + EmbeddedData.ReadFloat(4368);
                else
                    Zoom = Zoom + EmbeddedData.ReadFloat(4372);
            }
        }

        if (input.IsZoomOut)
        {
            if (Zoom > EmbeddedData.ReadFloat(4376))
            {
                if (Zoom > EmbeddedData.ReadFloat(4380))
                    Zoom = Zoom - EmbeddedData.ReadFloat(4384);
                else
                    Zoom = Zoom - EmbeddedData.ReadFloat(4388);
            }
        }

        // This is checked after both zoom steps, so it overrides them when pressed in the same
        // call.
        if (input.IsZoomReset)
            Zoom = EmbeddedData.ReadFloat(4392);

        // Built after the zoom changes, so it uses this call's Zoom; the floor runs in double
        // before the result is cast back to float.
        var offset = new Vector2();
        var dimensions = DisplaySettings.CurrentResolutionDimensions;

        offset.X =
            -(float)Math.Floor(
                dimensions.X / EmbeddedData.ReadDouble(4396) / Zoom - Position.X - EmbeddedData.ReadFloat(4404) / Zoom) -
                EmbeddedData.ReadFloat(4408) / Zoom;

        offset.Y =
            -(float)Math.Floor(
                dimensions.Y / EmbeddedData.ReadDouble(4412) / Zoom - Position.Y - EmbeddedData.ReadFloat(4420) / Zoom) -
                EmbeddedData.ReadFloat(4424) / Zoom;

        Core.CameraOffset = offset;
    }
}
