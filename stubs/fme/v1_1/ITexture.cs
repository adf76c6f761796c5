// Stand-in for the native engine's texture: border colour, wrap style, and a 2D transform of texture coordinates kept as its parts or as a 3x3 matrix.
using System;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ITexture
  {
    private TextureState S { get { return (TextureState)Native.Target(data); } }

    public bool hasBorderColor() { return S.BorderColor != null; }
    public double[] getCenter() { return (double[])S.Center.Clone(); }
    public double[] getOffset() { return (double[])S.Offset.Clone(); }
    public double getAngle() { return S.Angle; }
    public double[] getScaling() { return (double[])S.Scaling.Clone(); }
    public double[] getShear() { return (double[])S.Shear.Clone(); }
    public int getWrapStyle() { return S.Wrap; }
    public bool hasNonIdentityTransform() { return S.Transform().Where((v, i) => v != (i % 4 == 0 ? 1 : 0)).Any(); }
    public double[,] getTransformationMatrix(bool reverse) { return TextureState.To(reverse ? TextureState.Inverse(S.Transform()) : S.Transform()); }
    public ITexture* clone() { return Native.Create<ITexture>(Native.Copy(S)); }
    public void setBorderColor(double red, double green, double blue) { S.BorderColor = new[] { red, green, blue }; }
    public void setCenter(double u, double v) { S.Center = new[] { u, v }; }
    public void setOffset(double u, double v) { S.Offset = new[] { u, v }; }
    public void setRotation(double angle) { S.Angle = angle; }
    public void setScaling(double u, double v) { S.Scaling = new[] { u, v }; }
    public void setShear(double u, double v) { S.Shear = new[] { u, v }; }
    public void setTextureWrap(int wrap) { S.Wrap = wrap; }
    public void setTransformationMatrix(double[,] m) { S.Matrix = Enumerable.Range(0, 9).Select(i => m[i / 3, i % 3]).ToArray(); }

    public bool getBorderColor(out double[] color)
    {
      color = S.BorderColor == null ? null : (double[])S.BorderColor.Clone();
      return color != null || Native.Fail("The texture has no border colour");
    }
  }

  internal unsafe partial struct IGeometryTools
  {
    public ITexture* createTexture() { return Native.Create<ITexture>(new TextureState()); }
  }

  internal sealed class TextureState : NativeState
  {
    public double[] BorderColor;
    public double[] Center = { 0, 0 };
    public double[] Offset = { 0, 0 };
    public double Angle;
    public double[] Scaling = { 1, 1 };
    public double[] Shear = { 0, 0 };
    public int Wrap;
    /// <summary>
    /// A 3x3 matrix, rows first, once one is set; it then stands for the parts.
    /// </summary>
    public double[] Matrix;

    /// <summary>
    /// The matrix, or the parts composed: scale, shear and rotation (degrees) about the centre,
    /// then the offset.
    /// </summary>
    internal double[] Transform()
    {
      if (Matrix != null)
        return Matrix;
      double r = Angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
      double[] m = Multiply(new[] { cos, -sin, 0, sin, cos, 0, 0, 0, 1 }, new[] { 1, Shear[0], 0, Shear[1], 1, 0, 0, 0, 1 });
      m = Multiply(m, new[] { Scaling[0], 0, 0, 0, Scaling[1], 0, 0, 0, 1 });
      m = Multiply(m, new[] { 1, 0, -Center[0], 0, 1, -Center[1], 0, 0, 1 });
      return Multiply(new[] { 1, 0, Center[0] + Offset[0], 0, 1, Center[1] + Offset[1], 0, 0, 1 }, m);
    }

    private static double[] Multiply(double[] a, double[] b)
    {
      return Enumerable.Range(0, 9).Select(i => a[i / 3 * 3] * b[i % 3] + a[i / 3 * 3 + 1] * b[3 + i % 3] + a[i / 3 * 3 + 2] * b[6 + i % 3]).ToArray();
    }

    /// <summary>
    /// The inverse of an affine 3x3 matrix.
    /// </summary>
    internal static double[] Inverse(double[] m)
    {
      double det = m[0] * m[4] - m[1] * m[3];
      double a = m[4] / det, b = -m[1] / det, c = -m[3] / det, d = m[0] / det;
      return new[] { a, b, -(a * m[2] + b * m[5]), c, d, -(c * m[2] + d * m[5]), 0, 0, 1 };
    }

    internal static double[,] To(double[] m)
    {
      double[,] result = new double[3, 3];
      for (int i = 0; i < 9; i++)
        result[i / 3, i % 3] = m[i];
      return result;
    }
  }
}
