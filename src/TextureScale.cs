/*
 * Rotates a texture's pixels about the image centre using bilinear sampling, and provides a colour
 * blend that is not clamped. rotateTexture reads every source pixel and maps each destination
 * pixel back into the source by the angle. It blends the four source pixels around that point and
 * writes the result into a new RGBA32 texture of the same size without mipmaps.
 */
using UnityEngine;


public class TextureScale
{
    private const int cnSizeBuffer = 20;


    /// <summary>
    /// angle is in radians, since it goes straight into Mathf.Cos and Mathf.Sin. sourceTexture must
    /// be readable for GetPixels. The output keeps the source size, so corner areas that map
    /// outside the source take edge colours rather than transparency.
    /// </summary>
    public static Texture2D rotateTexture(Texture2D sourceTexture, float angle)
    {
        Texture2D destinationTexture = new Texture2D(sourceTexture.width, sourceTexture.height, TextureFormat.RGBA32, false);

        Color[] sourcePixels = sourceTexture.GetPixels(0, 0, sourceTexture.width, sourceTexture.height);
        Color[] destPixels = new Color[sourcePixels.Length];
        int width = sourceTexture.width;
        int height = sourceTexture.height;
        // The centre lies between pixel indices: a 4×4 texture gives 1.5, so pixels 1 and 2 sit
        // equally on either side.
        float originX = (float)(width - 1) / 2;
        float originY = (float)(height - 1) / 2;
        for (int y = 0; y < height; y++)
        {
            float first = (y - originY);
            for (int x = 0; x < width; x++)
            {
                float second = (x - originX);
                // Maps each destination pixel back to a source point by rotating its offset from
                // the centre, so every output pixel gets a value. With angle 0, newX equals x and
                // newY equals y, which gives an unchanged copy.
                float newX = second * Mathf.Cos(angle) + first * Mathf.Sin(angle);
                float newY = -1.0f * second * Mathf.Sin(angle) + first * Mathf.Cos(angle);
                newX += originX;
                newY += originY;
                // Floor and ceiling neighbours, each clamped into the image, so a source point
                // beyond an edge reads the nearest edge pixel.
                int x1 = (int)Mathf.Floor(newX); x1 = Mathf.Max(0, x1); x1 = Mathf.Min(width - 1, x1);
                int y1 = (int)Mathf.Floor(newY); y1 = Mathf.Max(0, y1); y1 = Mathf.Min(height - 1, y1);
                int x2 = (int)Mathf.Ceil(newX); x2 = Mathf.Min(width - 1, x2); x2 = Mathf.Max(0, x2);
                int y2 = (int)Mathf.Ceil(newY); y2 = Mathf.Min(height - 1, y2); y2 = Mathf.Max(0, y2);
                // Pixels are stored row by row from the bottom row, at index y * width + x; c22
                // and c21 lie on row y1, and c12 and c11 on row y2.
                Color c22 = sourcePixels[y1 * width + x1];
                Color c12 = sourcePixels[y2 * width + x1];
                Color c21 = sourcePixels[y1 * width + x2];
                Color c11 = sourcePixels[y2 * width + x2];
                float R22 = c22.r * 255;
                float G22 = c22.g * 255;
                float B22 = c22.b * 255;
                float A22 = c22.a * 255;
                float R12 = c12.r * 255;
                float G12 = c12.g * 255;
                float B12 = c12.b * 255;
                float A12 = c12.a * 255;
                float R21 = c21.r * 255;
                float G21 = c21.g * 255;
                float B21 = c21.b * 255;
                float A21 = c21.a * 255;
                float R11 = c11.r * 255;
                float G11 = c11.g * 255;
                float B11 = c11.b * 255;
                float A11 = c11.a * 255;
                double fr1, fr2;
                // A whole-number newX, or clamping at an edge, makes floor equal ceiling; using
                // the x1 column alone avoids a division by zero.
                if (x2 == x1)
                {
                    fr1 = 1;
                    fr2 = 0;
                }
                else
                {
                    // These are linear weights. newX = 3.25 gives x1 = 3 and x2 = 4, so fr1 = 0.75
                    // and fr2 = 0.25.
                    fr1 = ((double)x2 - newX) / ((double)x2 - x1); fr2 = ((double)newX - x1) / ((double)x2 - x1);
                }
                // Horizontal blend within each row: the ...1 values come from row y1, the ...2
                // values from row y2.
                double R1 = fr1 * R22 + fr2 * R21;
                double G1 = fr1 * G22 + fr2 * G21;
                double B1 = fr1 * B22 + fr2 * B21;
                double A1 = fr1 * A22 + fr2 * A21;
                double R2 = fr1 * R12 + fr2 * R11;
                double G2 = fr1 * G12 + fr2 * G11;
                double B2 = fr1 * B12 + fr2 * B11;
                double A2 = fr1 * A12 + fr2 * A11;
                double fy1, fy2;
                if (y2 == y1)
                {
                    fy1 = 1;
                    fy2 = 0;
                }
                else
                {
                    // Same weighting vertically: newY = 5.6 with y1 = 5 and y2 = 6 gives fy1 = 0.4
                    // and fy2 = 0.6.
                    fy1 = ((double)y2 - newY) / ((double)y2 - y1); fy2 = ((double)newY - y1) / ((double)y2 - y1);
                }
                // Truncates toward zero on the 0–255 scale and then clamps, so each output channel
                // is limited to 256 levels.
                int R = (int)(fy1 * R1 + fy2 * R2);
                int G = (int)(fy1 * G1 + fy2 * G2);
                int B = (int)(fy1 * B1 + fy2 * B2);
                int A = (int)(fy1 * A1 + fy2 * A2);
                R = Mathf.Min(255, R);
                R = Mathf.Max(0, R);
                G = Mathf.Min(255, G);
                G = Mathf.Max(0, G);
                B = Mathf.Min(255, B);
                B = Mathf.Max(0, B);
                A = Mathf.Min(255, A);
                A = Mathf.Max(0, A);
                destPixels[y * width + x] = new Color(R/255f, G/255f, B/255f, A/255f);
            }
        }
        destinationTexture.SetPixels(destPixels);

        return destinationTexture;


    }

    static Texture2D bm;
    static int i;
    static int j;
    static int x;
    static int y;
    static float fDistance;
    static float fPolarAngle;
    static int iFloorX;
    static int iCeilingX;
    static int iFloorY;
    static int iCeilingY;
    static float fTrueX;
    static float fTrueY;
    static float fDeltaX;
    static float fDeltaY;
    static Color clrTopLeft;
    static Color clrTopRight;
    static Color clrBottomLeft;
    static Color clrBottomRight;
    static float fTopRed;
    static float fTopGreen;
    static float fTopBlue;
    static float fBottomRed;
    static float fBottomGreen;
    static float fBottomBlue;
    static int iRed;
    static int iGreen;
    static int iBlue;
    static int iCentreX;
    static int iCentreY;
    static int iDestCentre;
    static int iWidth;
    static int iHeight;
    static int iDiagonal;

    static float cnAngle = -0.5235988f;

    /// <summary>
    /// Unlike Color.Lerp, a value outside 0 to 1 extrapolates: c1.r 0.2, c2.r 0.4 and value 2 give
    /// 0.6.
    /// </summary>
    private static Color ColorLerpUnclamped(Color c1, Color c2, float value)
    {
        return new Color(c1.r + (c2.r - c1.r) * value,
                          c1.g + (c2.g - c1.g) * value,
                          c1.b + (c2.b - c1.b) * value,
                          c1.a + (c2.a - c1.a) * value);
    }
}
