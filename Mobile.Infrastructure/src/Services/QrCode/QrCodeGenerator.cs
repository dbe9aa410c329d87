using Core.Container.Attributes;
using QRCoder;

namespace Mobile.Infrastructure.Services.QrCode
{
    /// <summary>Draws a text as a QR code: width x height pixels, 4 bytes (R, G, B, A) each, row by row.</summary>
    public interface IQrCodeGenerator
    {
        byte[] Generate(string data, int width, int height);
    }

    [Export(typeof(IQrCodeGenerator))]
    public class QrCodeGenerator : IQrCodeGenerator
    {
        public byte[] Generate(string data, int width, int height)
        {
            using var generator = new QRCodeGenerator();
            using var code = generator.CreateQrCode(data, QRCodeGenerator.ECCLevel.M);
            var modules = code.ModuleMatrix;
            var size = modules.Count;
            var pixels = new byte[width * height * 4];
            for (var y = 0; y < height; y++)
            for (var x = 0; x < width; x++)
            {
                // Each pixel takes the module it falls in: dark modules black, light ones white.
                var value = modules[y * size / height][x * size / width] ? (byte)0 : (byte)255;
                var index = (y * width + x) * 4;
                pixels[index] = pixels[index + 1] = pixels[index + 2] = value;
                pixels[index + 3] = 255;
            }
            return pixels;
        }
    }
}
