/*
 * Stores a complex number as two doubles plus the symbol printed for the imaginary unit. The
 * string constructor runs CheckVarName and checkE on the raw text and passes their results to
 * convertPara, which fills the parts. Operations that return Complex build a new instance; the
 * binary ones print with "E" if either operand does and "i" otherwise, while the unary ones reuse
 * the receiver's symbol. ToString renders the parts back as text.
 */
using System;

namespace Numerics
{
    class Complex//复数类
    {
        double real, image;
        string Imageparam;//虚数单位符号 例：12+34i 中的 i
        public double RealPart
        {
            get { return real; }
        }
        public double ImagPart
        {
            get { return image; }
        }
        //构造函数
        public Complex()
        {
            Imageparam = "i";
            real = 0;
            image = 0;
            Imageparam = "i";
        }
        //构造函数二
        public Complex(double real, double image)
        {
            Imageparam = "i";
            this.real = real;
            this.image = image;
            Imageparam = "i";
        }
         //构造函数三
        public Complex(double real, double image,string varName)
        {
            Imageparam = "i";
            this.real = real;
            this.image = image;
            Imageparam = varName;
        }
        //构造函数四
        public Complex(string complexNumStr)
        {
            // Separator and unit are read from the raw text, then convertPara parses a copy with
            // "<-" turned into "-" and "<e>" into "e"; a missing unit leaves Imageparam empty.
            string VarName="";
            Imageparam = "i";
            //检查符号
            VarName=CheckVarName(complexNumStr);
            //检查虚数单位
            Imageparam = checkE(complexNumStr);
            //转化字符串参数
            convertPara(complexNumStr.Replace("<-", "-").Replace("<e>", "e"), VarName, Imageparam);
        }

        //请求符号（指数负号或右括号前的字符）
        private string CheckVarName(string comNum)
        {
            int BracketsIndex;
            BracketsIndex = comNum.IndexOf(")");
            // "<-" marks a subtracted imaginary part and takes precedence; otherwise the character
            // just before the first ")" is used, and no ")" or one at index 0 gives an empty
            // separator.
            if (comNum.IndexOf("<-") != -1)
                return "-";
            if (BracketsIndex != -1 && BracketsIndex  != 0)
                return "" + comNum[BracketsIndex - 1];
            return "";
        }
        //请求虚数单位
        private string checkE(string comNum)
        {
            // Only e and E count as a unit; lowercase is checked first, so text with both yields
            // "e".
            if (comNum.IndexOf("e") != -1)
                return "e";
            if (comNum.IndexOf("E") != -1)
                return "E";
            return "";
        }
        //转化字符串参数
        private void convertPara(string comNum, string varName, string Iparam)
        {
            int FuHaoIndex = 0;//符号所在的位置
            int ComLength = comNum.Length;
            string image_s;//存放虚部

            // With no separator the text holds one part: no unit means a plain real, otherwise the
            // last character is dropped as the unit, so "-e" gives -1, "e" gives 1 and "2.5e"
            // gives 2.5.
            if (varName.Length == 0)
            {
                //只有实部的输入
                if (Iparam.Length == 0)
                {
                    real = Double.Parse(comNum);
                    return;
                }
                //只有虚部无实部的输入
                image_s = comNum.Substring(0, ComLength - 1);
                if (image_s.Equals("-"))
                {
                    image = -1;
                    return;
                }
                else if (image_s.Length == 0)
                {
                    image = 1;
                    return;
                }
                else
                {
                    image = Double.Parse(image_s);
                    return;
                }
            }

            //实部与虚部相加
            FuHaoIndex = comNum.IndexOf(varName);
            ComLength = comNum.Length;
            string real_s = comNum.Substring(0, FuHaoIndex);//存放实部
            // Imaginary text runs from after the separator up to, but not including, the final
            // unit character: "3<-4e" becomes "3-4e", so real_s is "3" and image_s is "4".
            image_s = comNum.Substring(FuHaoIndex + 1, ComLength - FuHaoIndex - 2);
            // A bare unit after the separator means a coefficient of 1, so "3<-e" gives -1 as the
            // imaginary part.
            if (image_s.Length == 0) image_s = "1";

            //去除空格
            real_s = real_s.Trim();
            image_s = image_s.Trim();

            //赋值给实部与虚部
            if (real_s.Length != 0) real = Double.Parse(real_s);
            // The imaginary text has no sign of its own here; a "-" separator negates it, any
            // other separator leaves it positive.
            if (varName.Equals("-"))
            {
                image = -(Double.Parse(image_s));
            }
            else
            {
                image = Double.Parse(image_s);
            }
        }

        //重写ToString()方法，调整复数的显示方式（去除复数中的0值）
        public override string ToString()
        {
            string str;
            str = null;
            // Zero parts and coefficients of ±1 are omitted and a negative imaginary part is shown
            // as "-" plus its magnitude: 2-3i, 2-i, and "0" when both parts are zero.
            if (real != 0)
            {
                if (image > 0)
                {
                    if (image == 1)
                        str = real.ToString() + "+" + Imageparam;
                    else
                        str = real.ToString() + "+" + image.ToString() + Imageparam;
                }
                else if (image < 0)
                {
                    if (image == -1)
                        str = real.ToString() + "-" + Imageparam;
                    else
                    {
                        double image_temp = -1 * image;
                        str = real.ToString() + "-" + image_temp.ToString() + Imageparam;
                    }
                }
                else
                {
                    str = real.ToString();
                }
            }
            else
            {
                if (image == 0) str = real.ToString();
                else if (image == -1) str = "-" + Imageparam;
                else if (image == 1) str = Imageparam;
                else str = image.ToString() + Imageparam;
            }
            return str;
        }
        //复数相加
        public Complex Add(Complex a)
        {
            double aa = real + a.real;
            double bb = image + a.image;
            string rek = "i";

            if (a.Imageparam.Equals("E") || Imageparam.Equals("E"))
                rek = "E";

            return new Complex(aa, bb, rek);
        }

        //复数相减
        public Complex Subtract(Complex a)
        {
            double aa = real - a.real;
            double bb = image - a.image;
            string rek = "i";

            if (a.Imageparam.Equals("E") || Imageparam.Equals("E"))
                rek = "E";

            return new Complex(aa, bb, rek);
        }

        //复数相乘
        public Complex Multiply(Complex a)
        {
            // (a+bi)(c+di) = (ac-bd) + (ad+bc)i, so (1+2i)(3+4i) gives -5+10i.
            double aaa = real * a.real - image * a.image;
            double bb = real * a.image + image * a.real;
            string rek = "i";

            if (a.Imageparam.Equals("E") || Imageparam.Equals("E"))
                rek = "E";

            return new Complex(aaa, bb, rek);
        }

        //复数相除
        public Complex Divide(Complex a)
        {
            double real_a=0, image_a=0, pow=0;
            // Multiplies by the divisor's conjugate and divides by its squared magnitude:
            // (1+2i)/(1+i) gives 3/2 and 1/2; a zero divisor yields infinite or NaN parts, not an
            // exception.
            real_a = real * a.real + image * a.image;
            image_a = image * a.real - real * a.image;
            pow = a.real * a.real + a.image * a.image;

            double real_r = (real_a) / pow; double image_r = image_a / pow;
            string rek = "i";

            if (a.Imageparam.Equals("E") || Imageparam.Equals("E"))
                rek = "E";

            return new Complex(real_r, image_r, rek);
        }


        //复数取模（绝对值）
        public double Magnitude()
        {
            return Math.Sqrt(real * real + image * image);
        }

        //复数取对数
        public Complex Log()
        {
            // Principal logarithm: ln of the modulus plus the Atan2 angle, which lies in (-π, π].
            double real = Math.Log(Math.Sqrt(this.real * this.real + image * image));
            return new Complex(real, Math.Atan2(image, this.real), Imageparam);
        }

        //复数开方
        public Complex Sqrt()
        {
            // Takes the root of the modulus and halves the angle, giving the principal root: -4
            // has modulus 4 and angle π, so the result is about 2i.
            double real = Math.Sqrt(this.real * this.real + this.image * this.image);
            double image = Math.Atan2(this.image, this.real);

            // An empty unit symbol on this instance is replaced by "i" before use, changing the
            // receiver as well as the result; Sin, Cos, Power and Exp do the same.
            if (this.Imageparam.Length == 0) this.Imageparam = "i";
            return new Complex(Math.Sqrt(real) * Math.Cos(image / 2), Math.Sqrt(real) * Math.Sin(image / 2), this.Imageparam);
        }

        //复数正弦
        public Complex Sin()
        {
            if (this.Imageparam.Length == 0) this.Imageparam = "i";
            // sin(a+bi) = sin a·cosh b + i·cos a·sinh b.
            return new Complex(Math.Sin(real) * Math.Cosh(image), Math.Cos(real) * Math.Sinh(image), this.Imageparam);
        }

        //复数余弦
        public Complex Cos()
        {
            if (this.Imageparam.Length == 0) this.Imageparam = "i";
            double real = Math.Cos(this.real) * Math.Cosh(this.image);
            // The imaginary part of cos(a+bi) is -sin a·sinh b.
            double image = -(Math.Sin(this.real) * Math.Sinh(this.image));
            return new Complex(real, image, this.Imageparam);
        }

        //复数乘方
        public Complex Power(double x)
        {
            double r,//模
                   w;//辐角
            if (this.Imageparam.Length == 0) this.Imageparam = "i";
            // De Moivre's rule r^x(cos xw + i sin xw): i squared has r 1 and w π/2 and comes out
            // near -1.
            r = Math.Sqrt(this.real * this.real + this.image * this.image);
            w = Math.Atan2(this.image, this.real);

            double real = Math.Pow(r, x) * Math.Cos(x * w);
            double image = Math.Pow(r, x) * Math.Sin(x * w);
            return new Complex(real, image, this.Imageparam);
        }

        //复数取指数
        public Complex Exp()
        {
            if (this.Imageparam.Length == 0) this.Imageparam = "i";
            // e^a(cos b + i sin b) for a+bi.
            double real = Math.Pow(Math.E, this.real) * Math.Cos(this.image);
            double image = Math.Pow(Math.E, this.real) * Math.Sin(this.image);

            return new Complex(real, image, this.Imageparam);
        }

        //得到辐角
        public double Argument()
        {
            return Math.Atan2(image, real);
        }

        //复数共轭
        public Complex Conjugate()
        {
            return new Complex(real, -image, Imageparam);
        }
    }
}
