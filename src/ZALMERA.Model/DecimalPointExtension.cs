using System;

namespace ZALMERA.Model
{
    public static class DecimalPointExtension
    {
        // A decimal point is required, zero's appended, if absent!

        /// <summary>
        /// Convert string value to single value rounded to the mentioned number of decimal points.
        /// The result shows two digits after the decimal point when _NumberOfDecimalPoints is 2,
        /// otherwise one digit.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="_NumberOfDecimalPoints"></param>
        /// <returns></returns>
        public static string ToEvreraFloat(this string value, int _NumberOfDecimalPoints)
        {
            string result;
            float parsedValue;
            
            try
            {
                // Acts as a single check: the throw leaves the loop on the first failed parse.
                // Parsing uses the current culture.
                while(!float.TryParse(value, out parsedValue))
                {
                    throw new ArgumentException();
                }
                // Rounds in float precision, then formats; e.g. "2.345" with 2 gives "2.35" or
                // "2.34" depending on the float's binary value.
                result = FormatWithFixedDecimals(RoundFloatValue(parsedValue, _NumberOfDecimalPoints), _NumberOfDecimalPoints);
                
                    
            }
            catch(Exception ne)
            {
                // Failed!
                 var invalidNumber = float.NaN;
                
                 // Any failure, including a null input or a decimal count outside 0 to 15, yields
                 // the culture's NaN text instead of an exception.
                 result=invalidNumber.ToString();
                
            }
            return result;
        }

        /// <summary>
        /// Only 2 means two digits; any other count, including 0 or 3, shows one digit, so 3.456
        /// with 3 prints "3.5".
        /// </summary>
        private static string FormatWithFixedDecimals(double value, int numberOfDecimalPoints)
        {
            if (numberOfDecimalPoints == 2)
            {
                return value.ToString("0.00");
            }
            return value.ToString("0.0");
        }
	
	
    /// <summary>
    /// Convert float value rounded to the mentioned number of decimal points.
    /// The result shows two digits after the decimal point when _NumberOfDecimalPoints is 2,
    /// otherwise one digit.
    /// </summary>
    /// <param name="floatValue"></param>
    /// <param name="_NumberOfDecimalPoints"></param>
    /// <returns></returns>
   public static string ToEvreraFloat(this float floatValue, int _NumberOfDecimalPoints)
    {
            string result;
            
            try
            {
                  // Math.Round has no float overload, so the value widens to double, rounds, and
                  // is cast back to float.
                  result=FormatWithFixedDecimals(RoundFloatValue(floatValue,_NumberOfDecimalPoints), _NumberOfDecimalPoints);
            }
            catch(Exception ne)
            {
                 var invalidNumber = float.NaN;
                 // Failed!!
                 result=invalidNumber.ToString();
            }
            return result;
    }
    
    /// <summary>
    /// Formats the float directly, so rounding done earlier and the fixed pattern can disagree for
    /// counts other than 1 or 2.
    /// </summary>
    private static string FormatWithFixedDecimals(float value, int numberOfDecimalPoints)
        {
            if (numberOfDecimalPoints == 2)
            {
                return value.ToString("0.00");
            }
            return value.ToString("0.0");
        }

   /// <summary>
   /// Round value to the given number of decimal points.
   /// </summary>
   /// <param name="_InputValue"></param>
   /// <param name="_NumberOfDecimalPoints"></param>
   /// <returns></returns>
    private static float RoundFloatValue(float _InputValue, int _NumberOfDecimalPoints)
    {
        
            // Away from zero turns 2.25 with 1 into 2.3, where the default banker's rounding would
            // give 2.2. Counts outside 0 to 15 throw.
            return (float)Math.Round( _InputValue, _NumberOfDecimalPoints,MidpointRounding.AwayFromZero);
       
      
    }

        
        

    /// <summary>
    /// ToEvreraFloat is used add zero digit one after the decimal point.
    /// </summary>
    /// <param name="doubleValue"></param>
    /// <param name="_NumberOfDecimalPoints"></param>
    /// <returns></returns>
    public static string ToEvreraFloat(this double doubleValue, int _NumberOfDecimalPoints)
    {
            string result;
                    
            try
            {
                // Rounds in double, avoiding the float round trip used by the other overloads.
                result=FormatWithFixedDecimals(Math.Round(doubleValue, _NumberOfDecimalPoints, MidpointRounding.AwayFromZero), _NumberOfDecimalPoints);
            }
            catch
            {
                
                 var invalidNumber = double.NaN;
               // Failed
                 result=invalidNumber.ToString();
            }
            return result;
    }

    }

}
