// Stands in for Win2D's Microsoft.Graphics.Canvas.Effects (package Microsoft.Graphics.Win2D, not served here): the
// two effects the share UI draws through a drawing session, done plainly on the CPU, and the two effect descriptions
// an AnimatedVisual hands to the compositor (Compositor.CreateEffectFactory), which carry only their settings.
using Windows.Graphics.Effects;

namespace Microsoft.Graphics.Canvas.Effects
{
    /// <summary>
    /// A colour matrix: each output channel (R, G, B, A) is the sum of the input channels times a column, plus row 5.
    /// </summary>
    public struct Matrix5x4
    {
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;
        public float M51, M52, M53, M54;
    }

    /// <summary>
    /// The source, its alpha multiplied by the mask's alpha.
    /// </summary>
    public sealed class AlphaMaskEffect : ICanvasImage
    {
        public IGraphicsEffectSource Source { get; set; }
        public IGraphicsEffectSource AlphaMask { get; set; }

        public void Dispose()
        {
        }
    }

    public sealed class ColorMatrixEffect : ICanvasImage
    {
        public IGraphicsEffectSource Source { get; set; }
        public Matrix5x4 ColorMatrix { get; set; }

        public void Dispose()
        {
        }
    }

    public sealed class CompositeEffect : IGraphicsEffect
    {
        public string Name { get; set; } = "";
        public CanvasComposite Mode { get; set; }
        public IList<IGraphicsEffectSource> Sources { get; } = new List<IGraphicsEffectSource>();
    }

    public sealed class GaussianBlurEffect : IGraphicsEffect
    {
        public string Name { get; set; } = "";
        public float BlurAmount { get; set; }
        public IGraphicsEffectSource Source { get; set; }
    }

    internal static class EffectRenderer
    {
        /// <summary>
        /// The pixels of a bitmap, or of an effect worked out over its sources' pixels.
        /// </summary>
        internal static CanvasBitmap Render(IGraphicsEffectSource image)
        {
            switch (image)
            {
                case CanvasBitmap bitmap:
                    return bitmap;
                case AlphaMaskEffect mask:
                {
                    var source = Render(mask.Source);
                    var alpha = Render(mask.AlphaMask);
                    var result = new CanvasBitmap(source.Width, source.Height);
                    for (int y = 0; y < source.Height; y++)
                    {
                        for (int x = 0; x < source.Width; x++)
                        {
                            int i = (y * source.Width + x) * 4;
                            int m = x < alpha.Width && y < alpha.Height ? alpha.Pixels[(y * alpha.Width + x) * 4 + 3] : 0;
                            for (int c = 0; c < 4; c++)
                            {
                                result.Pixels[i + c] = (byte)(source.Pixels[i + c] * m / 255);
                            }
                        }
                    }
                    return result;
                }
                case ColorMatrixEffect effect:
                {
                    var source = Render(effect.Source);
                    var m = effect.ColorMatrix;
                    var result = new CanvasBitmap(source.Width, source.Height);
                    for (int i = 0; i < source.Pixels.Length; i += 4)
                    {
                        // Worked on straight (not premultiplied) colour in 0..1, as the effect is defined.
                        float a = source.Pixels[i + 3] / 255f;
                        float r = a > 0 ? source.Pixels[i + 2] / 255f / a : 0;
                        float g = a > 0 ? source.Pixels[i + 1] / 255f / a : 0;
                        float b = a > 0 ? source.Pixels[i] / 255f / a : 0;
                        float nr = Math.Clamp(r * m.M11 + g * m.M21 + b * m.M31 + a * m.M41 + m.M51, 0, 1);
                        float ng = Math.Clamp(r * m.M12 + g * m.M22 + b * m.M32 + a * m.M42 + m.M52, 0, 1);
                        float nb = Math.Clamp(r * m.M13 + g * m.M23 + b * m.M33 + a * m.M43 + m.M53, 0, 1);
                        float na = Math.Clamp(r * m.M14 + g * m.M24 + b * m.M34 + a * m.M44 + m.M54, 0, 1);
                        result.Pixels[i] = (byte)Math.Round(nb * na * 255);
                        result.Pixels[i + 1] = (byte)Math.Round(ng * na * 255);
                        result.Pixels[i + 2] = (byte)Math.Round(nr * na * 255);
                        result.Pixels[i + 3] = (byte)Math.Round(na * 255);
                    }
                    return result;
                }
                default:
                    throw new ArgumentException("Not an image this renderer draws.", nameof(image));
            }
        }
    }
}
