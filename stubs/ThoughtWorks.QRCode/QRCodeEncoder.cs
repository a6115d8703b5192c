// Stand-in for the ThoughtWorks QR code library (not served): the encoder its callers set up
// (mode, scale, version, error correction) and Encode, which draws the code black on white,
// QRCodeScale pixels a module, through ZXing.Net's QR encoder.
using System.Collections.Generic;
using System.Drawing;
using ZXing;
using ZXing.QrCode.Internal;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;

        /// <summary>Pixels a module.</summary>
        public int QRCodeScale { get; set; } = 4;

        /// <summary>1-40; 0 picks the smallest version that holds the text.</summary>
        public int QRCodeVersion { get; set; } = 7;

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;

        public Bitmap Encode(string content)
        {
            var level = QRCodeErrorCorrect == ERROR_CORRECTION.L ? ErrorCorrectionLevel.L
                : QRCodeErrorCorrect == ERROR_CORRECTION.Q ? ErrorCorrectionLevel.Q
                : QRCodeErrorCorrect == ERROR_CORRECTION.H ? ErrorCorrectionLevel.H
                : ErrorCorrectionLevel.M;
            var hints = new Dictionary<EncodeHintType, object> { { EncodeHintType.CHARACTER_SET, "UTF-8" } };
            if (QRCodeVersion > 0)
                hints[EncodeHintType.QR_VERSION] = QRCodeVersion;
            ByteMatrix matrix = Encoder.encode(content, level, hints).Matrix;
            int scale = QRCodeScale < 1 ? 1 : QRCodeScale;
            var bmp = new Bitmap(matrix.Width * scale, matrix.Height * scale);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                for (int y = 0; y < matrix.Height; y++)
                    for (int x = 0; x < matrix.Width; x++)
                        if (matrix[x, y] == 1)
                            g.FillRectangle(Brushes.Black, x * scale, y * scale, scale, scale);
            }
            return bmp;
        }
    }
}
