// Stand-in for the driver's Turing settings codec, which cannot be had. It codes the fields of
// DriverFeatureValues in their declared order, each value n as the Fibonacci code of n + 1 written
// with '0' and '1' (each code ends in "11").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using HostPreview.Common.Services.Interfaces;

namespace Turing.TuringWrapper
{
    public class TuringService : ITuringService
    {
        private static readonly FieldInfo[] Fields = typeof(DriverFeatureValues)
            .GetFields(BindingFlags.Public | BindingFlags.Instance)
            .OrderBy(field => field.MetadataToken)
            .ToArray();

        public DriverFeatureValues DriverFeaturesValues { get; set; }

        /// <summary>
        /// False, and the values kept, unless the string is exactly one code per field.
        /// </summary>
        public bool UpdateDriverFeatures(string turingString)
        {
            var values = new List<int>();
            int value = 0, position = 0, fibonacci = 1, previousFibonacci = 1;
            bool previousOne = false;
            foreach (char bit in turingString ?? string.Empty)
            {
                if (bit != '0' && bit != '1')
                {
                    return false;
                }
                if (bit == '1' && previousOne)
                {
                    values.Add(value - 1);
                    value = position = 0;
                    fibonacci = previousFibonacci = 1;
                    previousOne = false;
                    continue;
                }
                if (bit == '1')
                {
                    value += fibonacci;
                }
                previousOne = bit == '1';
                position++;
                var next = fibonacci + previousFibonacci;
                previousFibonacci = fibonacci;
                fibonacci = next;
            }
            if (position != 0 || values.Count != Fields.Length)
            {
                return false;
            }

            object features = new DriverFeatureValues();
            for (int i = 0; i < Fields.Length; i++)
            {
                Fields[i].SetValue(features, Enum.ToObject(Fields[i].FieldType, values[i]));
            }
            DriverFeaturesValues = (DriverFeatureValues)features;
            return true;
        }

        public string EncodeFibonacci()
        {
            var text = new StringBuilder();
            object features = DriverFeaturesValues;
            foreach (var field in Fields)
            {
                int n = Convert.ToInt32(field.GetValue(features)) + 1;
                var fibonacci = new List<int> { 1 };
                for (int previous = 1, next = 2; next <= n; next += previous, previous = next - previous)
                {
                    fibonacci.Add(next);
                }
                var bits = new char[fibonacci.Count];
                for (int i = fibonacci.Count - 1; i >= 0; i--)
                {
                    bits[i] = fibonacci[i] <= n ? '1' : '0';
                    n -= bits[i] == '1' ? fibonacci[i] : 0;
                }
                text.Append(bits).Append('1');
            }
            return text.ToString();
        }
    }
}
