/*
 * Reads whitespace-separated numbers line by line from standard input. The first number on each
 * line goes to state_update, and a second number, when present, goes to kalman_update, whose
 * result is printed.
 */
using System;
using System.Globalization;

namespace Car_Console
{
    class Program
    {
        //1行=1ステップ(0.02s): ジャイロ角速度 [角度]
        static void Main(string[] args){
            // With the invariant culture, "0.2" parses with a dot decimal separator and output
            // uses a dot in every locale.
            CultureInfo.CurrentCulture=CultureInfo.InvariantCulture;
            tile t=new tile();
            string line;
            while((line=Console.ReadLine())!=null){
                string[] v=line.Split(new[]{' ','\t'},StringSplitOptions.RemoveEmptyEntries);
                if(v.Length==0)continue;//空行は飛ばす
                // The state step always runs before the measurement step on the same line.
                t.state_update(double.Parse(v[0]));
                if(v.Length>1)Console.WriteLine(t.kalman_update(double.Parse(v[1])));
            }
        }
    }
}
