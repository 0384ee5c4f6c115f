/*
 * Estimates an angle by fusing a rate reading with an angle measurement through a Kalman filter
 * whose two states are the angle and a bias on the rate. state_update predicts, integrating the
 * bias-corrected rate over a fixed 0.02 step and growing the covariance P. kalman_update corrects
 * the angle and bias from a measured angle and returns the angle, starting from the P and angle
 * left by earlier state_update calls.
 */
namespace Car_Console
{
    class tile
    {
        //カルマンフィルタによるローパスフィルタ
        const double dt=0.02;
        const double R_angle=0.3;
        const double Q_angle=0.001;
        const double Q_gyro=0.003;//カルマンフィルタ用の定数たち
        double[][] P=new double[2][];
        double angle;
        double rate;
        double q_bias=0;
        public tile(){//初期化
            P[0]=new double[2];
            P[1]=new double[2];
            P[0][0]=1;
            P[0][1]=0;
            P[1][0]=0;
            P[1][1]=1;
        }

        public void state_update(double q_m){
            double unbiased_rate=q_m-q_bias;
            double[] Pdot=new double[4]{Q_angle-P[0][1]-P[1][0],-P[1][1],-P[1][1],Q_gyro};
            rate=unbiased_rate;
            angle+=unbiased_rate*dt;
            P[0][0]+=Pdot[0]*dt;
            P[0][1]+=Pdot[1]*dt;
            P[1][0]+=Pdot[2]*dt;
            P[1][1]+=Pdot[3]*dt;
        }
        public double kalman_update(double angle_m){
            double y=angle_m-angle;
            double s;
            double[] K=new double[2];
            // s is the innovation variance P[0][0]+R_angle; with the initial P[0][0]=1, s=1.3 and
            // K[0]=1/1.3≈0.77.
            s=P[0][0];
            s+=R_angle;
            //K=[P[0][0],P[1][0]]/s
            K[0]=P[0][0];
            K[0]/=s;
            K[1]=P[1][0];
            K[1]/=s;
            double temp1,temp2;
            // The old P[0][0] and P[0][1] are kept because the first row is overwritten before the
            // second row needs its prior values.
            temp1=P[0][0];
            temp2=P[0][1];
            P[0][0]-=K[0]*temp1;
            P[0][1]-=K[0]*temp2;
            P[1][0]-=K[1]*temp1;
            P[1][1]-=K[1]*temp2;
            angle+=K[0]*y;
            q_bias+=K[1]*y;
            return angle;
        }
    }
}
