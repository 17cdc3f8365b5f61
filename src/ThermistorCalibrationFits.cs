/*
 * Converts a measured thermistor resistance into a temperature through one of two fit types behind
 * the abstract ThermistorFit. The three-point fit rebuilds its curve constants from three stored
 * resistance and temperature pairs on every call, using base-10 logarithms. The Steinhart-Hart fit
 * evaluates a polynomial in the natural log of resistance from stored coefficients. It then takes
 * the reciprocal as kelvin and converts it to Celsius.
 */
using System;
using System.Collections.Generic;

namespace Hygro_Control
{
    public abstract class ThermistorFit
    {
        public abstract double GetTemperature(double resistance);
    }

    public class ThermistorFitSteinhart3PointNorviren : ThermistorFit
    {
        public double ResistanceA { get; protected set; }

        public double ResistanceB { get; protected set; }

        public double ResistanceC { get; protected set; }

        public double TemperatureA { get; protected set; }

        public double TemperatureB { get; protected set; }

        public double TemperatureC { get; protected set; }

        public ThermistorFitSteinhart3PointNorviren(double resistanceA, double resistanceB, double resistanceC,
            double temperatureA, double temperatureB, double temperatureC)
        {
            this.ResistanceA = resistanceA;
            this.TemperatureA = temperatureA;
            this.ResistanceB = resistanceB;
            this.TemperatureB = temperatureB;
            this.ResistanceC = resistanceC;
            this.TemperatureC = temperatureC;
        }

        public override double GetTemperature(double resistance)
        {
            // upper limit for fit (temperature)
            double _TempH = -1 * this.TemperatureA;
            double _TempM = -1 * this.TemperatureB;
            double _TempL = -1 * this.TemperatureC;

            // set up algorithm locals
            double theta = ((_TempL - _TempM) / (_TempM - _TempH)) * (Math.Log10(ResistanceA / ResistanceB) / Math.Log10(ResistanceB / ResistanceC));
            double psi = (_TempH * theta - _TempL) / (1 - theta);
            double topSub = Math.Log10(ResistanceB / ResistanceC) * (_TempM + psi) * (_TempL + psi) / (_TempL - _TempM);
            double bot = _TempH + psi;
            double C = Math.Log10(ResistanceA) - topSub / bot;

            // calculate the temp
            double X = (Math.Log10(resistance) - C);
            double T = psi - topSub / X;

            // Below -79 a squared correction is subtracted. For T = -80 the term is (-0.029191202
            // × -1 + 0.082683189)², about 0.0125, which gives roughly -80.0125.
            if (T < -79)
            {
                T -= Math.Pow(-0.029191202 * (T + 79) + 0.082683189,2.0);
            }

            return T;
        }
    }

    public class ThermistorFitSteinhartHart : ThermistorFit
    {
        public List<double> Resistances { get; protected set; }
        public List<double> Temperatures { get; protected set; }
        public List<double> Coefficients { get; protected set; }

        /// <summary>
        /// Coefficients gets an empty list first. The three arrays must have equal, non-zero
        /// length, so n coefficients form a polynomial of degree n-1.
        /// </summary>
        public ThermistorFitSteinhartHart(double[] resistances, double[] temperatures, double[] coefficients)
        {
            this.Coefficients = new List<double>();

            if (resistances.Length != temperatures.Length)
            {
                throw new Exception("Invalid counts on resistance and temperature lists");
            }

            if (temperatures.Length != coefficients.Length)
            {
                throw new Exception("Invalid counts on temperature and coefficient lists");
            }

            if (resistances.Length == 0)
            {
                throw new Exception("Not enough data points for steinhart-hart fit");
            }
                        
            // The lists are copies of the arrays. GetTemperature reads only Coefficients.
            this.Resistances = new List<double>(resistances);
            this.Temperatures = new List<double>(temperatures);
            this.Coefficients = new List<double>(coefficients);
        }

        public override double GetTemperature(double resistance)
        {
            var x = Math.Log(resistance);

            // With coefficients [c0, c1, c2] the sum is c0 + c1·ln R + c2·(ln R)², which is taken
            // as 1/T in kelvin.
            var sum = this.Coefficients[0];

            for (int i = 1; i < this.Coefficients.Count; i++)
            {
                sum += this.Coefficients[i] * Math.Pow(x, i);
            }

            return (1 / sum) - 273.15;
        }
    }
}
