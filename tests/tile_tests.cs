/*
 * Runs the real entry point with redirected console streams, then checks a tile fed constant
 * readings.
 */
using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace Car_Console
{
    public class tile_tests
    {
        [Fact]
        public void main_prints_estimate_only_for_angle_lines(){
            var o=new StringWriter();
            // Of these four lines, two carry an angle, one is blank and one has only a gyro value,
            // so exactly two lines of output are expected.
            Console.SetIn(new StringReader("10 0.2\n\n10\n10 0.6\n"));
            Console.SetOut(o);
            // The entry point is found through tile's assembly and is called with an empty args
            // array.
            typeof(tile).Assembly.EntryPoint.Invoke(null,new object[]{new string[0]});
            string[] v=o.ToString().Split('\n',StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2,v.Length);
            Assert.Equal(0.2,double.Parse(v[0],CultureInfo.InvariantCulture),6);
            Assert.Equal(0.6,double.Parse(v[1],CultureInfo.InvariantCulture),6);
        }

        [Fact]
        public void kalman_update_learns_gyro_bias(){
            var t=new tile();
            double a=0;
            for(int i=0;i<2000;i++){//ジャイロは常に1, 角度は常に0
                t.state_update(1);
                a=t.kalman_update(0);
            }
            // 2000 steps at 0.02 s is 40 s. Integrating a rate of 1 would reach 2000, so staying
            // near zero means the constant rate is absorbed.
            Assert.InRange(a,-0.01,0.01);
        }
    }
}
