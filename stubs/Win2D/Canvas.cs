// Stands in for Win2D's Microsoft.Graphics.Canvas (the Direct2D renderer, package Microsoft.Graphics.Win2D, not
// served here): a device, bitmaps loaded from and saved to image streams through the Windows imaging codecs, render
// targets and a drawing session. The session draws plainly on the CPU: a bitmap or effect is sampled nearest-pixel
// through the session's transform and blended source-over; antialiasing and blend settings are kept but not used.
// Pixels are BGRA, 8 bits each, alpha premultiplied.
using System.Numerics;
using Windows.Foundation;
using Windows.Graphics.Effects;
using Windows.Graphics.Imaging;
using Windows.Storage.Streams;
using Windows.UI;

namespace Microsoft.Graphics.Canvas
{
    public sealed class CanvasDevice : IDisposable
    {
        /// <summary>
        /// Nothing is released here, while Win2D's Dispose frees the Direct2D device behind the
        /// object; here there is no device state at all, so a disposed device can still be passed
        /// on.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Something a drawing session can draw: a bitmap or an effect over bitmaps.
    /// </summary>
    public interface ICanvasImage : IGraphicsEffectSource, IDisposable
    {
    }

    public enum CanvasAntialiasing
    {
        Antialiased,
        Aliased,
    }

    public enum CanvasBlend
    {
        SourceOver,
    }

    public enum CanvasComposite
    {
        DestinationIn,
    }

    public enum CanvasBitmapFileFormat
    {
        Png,
    }

    public class CanvasBitmap : ICanvasImage
    {
        internal readonly int Width;
        internal readonly int Height;
        internal readonly byte[] Pixels;

        internal CanvasBitmap(int width, int height, byte[] pixels = null)
        {
            Width = width;
            Height = height;
            Pixels = pixels ?? new byte[width * height * 4];
        }

        public BitmapSize SizeInPixels => new BitmapSize { Width = (uint)Width, Height = (uint)Height };

        public static async Task<CanvasBitmap> LoadAsync(CanvasDevice device, IRandomAccessStream stream)
        {
            var decoder = await BitmapDecoder.CreateAsync(stream);
            var data = await decoder.GetPixelDataAsync(BitmapPixelFormat.Bgra8, BitmapAlphaMode.Premultiplied,
                new BitmapTransform(), ExifOrientationMode.RespectExifOrientation, ColorManagementMode.DoNotColorManage);
            return new CanvasBitmap((int)decoder.OrientedPixelWidth, (int)decoder.OrientedPixelHeight, data.DetachPixelData());
        }

        public async Task SaveAsync(IRandomAccessStream stream, CanvasBitmapFileFormat format)
        {
            // The format argument is not read, so PNG is written whatever is passed, where Win2D
            // picks the encoder from the format; since Png is the only value this stub defines,
            // the output is the same.
            var encoder = await BitmapEncoder.CreateAsync(BitmapEncoder.PngEncoderId, stream);
            encoder.SetPixelData(BitmapPixelFormat.Bgra8, BitmapAlphaMode.Premultiplied, (uint)Width, (uint)Height, 96, 96, Pixels);
            await encoder.FlushAsync();
        }

        public void Dispose()
        {
        }
    }

    public sealed class CanvasRenderTarget : CanvasBitmap
    {
        /// <summary>
        /// A transparent target; width and height are in DIPs, so pixels at the given dpi.
        /// </summary>
        public CanvasRenderTarget(CanvasDevice device, float width, float height, float dpi)
            : base((int)Math.Ceiling(width * dpi / 96), (int)Math.Ceiling(height * dpi / 96))
        {
        }

        /// <summary>
        /// The session draws in pixels of the target, and its identity transform does not scale by
        /// the dpi given to the constructor. In Win2D, drawing coordinates on such a target are
        /// DIPs scaled by dpi/96, so at 192 dpi a 10-DIP rectangle covers 20 pixels there but 10
        /// here.
        /// </summary>
        public CanvasDrawingSession CreateDrawingSession()
        {
            return new CanvasDrawingSession(this);
        }
    }

    public sealed class CanvasDrawingSession : IDisposable
    {
        private readonly CanvasBitmap target_;

        internal CanvasDrawingSession(CanvasBitmap target)
        {
            target_ = target;
        }

        public CanvasAntialiasing Antialiasing { get; set; }
        public Text.CanvasTextAntialiasing TextAntialiasing { get; set; }
        public CanvasBlend Blend { get; set; }
        public Matrix3x2 Transform { get; set; } = Matrix3x2.Identity;

        public void Clear(Color color)
        {
            byte[] px = Premultiply(color);
            for (int i = 0; i < target_.Pixels.Length; i += 4)
            {
                System.Buffer.BlockCopy(px, 0, target_.Pixels, i, 4);
            }
        }

        public void DrawImage(ICanvasImage image)
        {
            var source = Effects.EffectRenderer.Render(image);
            Blit(source, new Rect(0, 0, source.Width, source.Height), new Rect(0, 0, source.Width, source.Height), 1f);
        }

        public void DrawImage(ICanvasImage image, Vector2 offset)
        {
            var source = Effects.EffectRenderer.Render(image);
            Blit(source, new Rect(offset.X, offset.Y, source.Width, source.Height), new Rect(0, 0, source.Width, source.Height), 1f);
        }

        public void DrawImage(ICanvasImage image, Rect destinationRectangle)
        {
            var source = Effects.EffectRenderer.Render(image);
            Blit(source, destinationRectangle, new Rect(0, 0, source.Width, source.Height), 1f);
        }

        public void DrawImage(ICanvasImage image, Rect destinationRectangle, Rect sourceRectangle)
        {
            Blit(Effects.EffectRenderer.Render(image), destinationRectangle, sourceRectangle, 1f);
        }

        public void DrawImage(ICanvasImage image, Rect destinationRectangle, Rect sourceRectangle, float opacity)
        {
            Blit(Effects.EffectRenderer.Render(image), destinationRectangle, sourceRectangle, opacity);
        }

        public void FillRoundedRectangle(Rect rect, float radiusX, float radiusY, Color color)
        {
            byte[] px = Premultiply(color);
            ForEachPixel((x, y) =>
            {
                if (!rect.Contains(new Point(x, y)))
                {
                    return null;
                }
                // Outside a corner's ellipse quarter the pixel stays as it is.
                double cx = Math.Clamp(x, rect.Left + radiusX, rect.Right - radiusX);
                double cy = Math.Clamp(y, rect.Top + radiusY, rect.Bottom - radiusY);
                double dx = radiusX > 0 ? (x - cx) / radiusX : 0;
                double dy = radiusY > 0 ? (y - cy) / radiusY : 0;
                return dx * dx + dy * dy <= 1 ? px : null;
            }, 1f);
        }

        private void Blit(CanvasBitmap source, Rect destination, Rect sourceRect, float opacity)
        {
            if (destination.Width <= 0 || destination.Height <= 0)
            {
                return;
            }
            byte[] px = new byte[4];
            ForEachPixel((x, y) =>
            {
                if (!destination.Contains(new Point(x, y)))
                {
                    return null;
                }
                int sx = (int)(sourceRect.X + (x - destination.X) * sourceRect.Width / destination.Width);
                int sy = (int)(sourceRect.Y + (y - destination.Y) * sourceRect.Height / destination.Height);
                if (sx < 0 || sy < 0 || sx >= source.Width || sy >= source.Height)
                {
                    return null;
                }
                System.Buffer.BlockCopy(source.Pixels, (sy * source.Width + sx) * 4, px, 0, 4);
                return px;
            }, opacity);
        }

        /// <summary>
        /// Blends, source-over, the colour that colorAt gives for each target pixel's centre taken back through the
        /// transform into drawing coordinates (null leaves the pixel).
        /// </summary>
        private void ForEachPixel(Func<double, double, byte[]> colorAt, float opacity)
        {
            if (!Matrix3x2.Invert(Transform, out var inverse))
            {
                return;
            }
            for (int ty = 0; ty < target_.Height; ty++)
            {
                for (int tx = 0; tx < target_.Width; tx++)
                {
                    var p = Vector2.Transform(new Vector2(tx + 0.5f, ty + 0.5f), inverse);
                    byte[] src = colorAt(p.X, p.Y);
                    if (src == null)
                    {
                        continue;
                    }
                    int i = (ty * target_.Width + tx) * 4;
                    float a = src[3] * opacity / 255f;
                    for (int c = 0; c < 4; c++)
                    {
                        target_.Pixels[i + c] = (byte)Math.Min(255, Math.Round(src[c] * opacity + target_.Pixels[i + c] * (1 - a)));
                    }
                }
            }
        }

        internal static byte[] Premultiply(Color color)
        {
            return new[]
            {
                (byte)(color.B * color.A / 255), (byte)(color.G * color.A / 255), (byte)(color.R * color.A / 255), color.A,
            };
        }

        /// <summary>
        /// Nothing is flushed here, since each draw call has already written its pixels into the
        /// target. In Win2D, disposing the session ends the draw and completes the batched drawing
        /// before the target can be read.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace Microsoft.Graphics.Canvas.Text
{
    public enum CanvasTextAntialiasing
    {
        Aliased,
    }
}
