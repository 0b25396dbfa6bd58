/*
 * Builds one-row lookup textures by sampling a Gradient or an AnimationCurve at evenly spaced
 * points. Each call destroys the texture passed by ref, makes a new steps-by-1 texture, writes
 * both end pixels from 0 and 1, fills the pixels between in a loop, and then uploads the result
 * with Apply.
 */
using UnityEngine;


namespace BrateLor.Scripting.Effects
{
    public static class CreateLUT
    {
        public static void fromGradient(int steps, Gradient gradient, ref Texture2D texture)
        {
            if (texture) Object.Destroy(texture);
            texture = new Texture2D(steps, 1);

            texture.SetPixel(0, 0, gradient.Evaluate(0.0F));
            texture.SetPixel((steps - 1), 0, gradient.Evaluate(1.0F));

            for (int i = 1; i < (steps - 1); i++)
            {
                Color color = gradient.Evaluate((float)i / (steps - 1));
                texture.SetPixel(i, 0, color);
            }

            texture.Apply();
        }

        public static void fromAnimationCurve(int steps, AnimationCurve curve, ref Texture2D texture)
        {
            if (texture) Object.Destroy(texture);
            texture = new Texture2D(steps, 1);

            // Only the alpha channel carries the curve value; RGB stays black.
            texture.SetPixel(0, 0, new Color(0.0F, 0.0F, 0.0F, curve.Evaluate(0.0F)));
            texture.SetPixel((steps - 1), 0, new Color(0.0F, 0.0F, 0.0F, curve.Evaluate(1.0F)));

            for (int i = 1; i < (steps - 1); i++)
            {
                float alpha = curve.Evaluate((float)i / (steps - 1));
                texture.SetPixel(i, 0, new Color(0.0F, 0.0F, 0.0F, alpha));
            }

            texture.Apply();
        }
    }
}
