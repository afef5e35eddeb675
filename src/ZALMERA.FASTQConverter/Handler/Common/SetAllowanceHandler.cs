/*
 * Sets each read's allowance from the marker in Read_rsID_Max, which AcceptFindAmpliconHandler
 * fills. It uses the marker's value from MarkerAllowances when that value is nonzero and the
 * standard allowance otherwise, then calls base.Handle for every read.
 */
namespace ZALMERA.FASTQConverter.Handler.Common;

using System;
using System.Linq;
using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model.V2;
using ZALMERA.Model;


public class SetAllowanceHandler: Handler<ReadObject, ConversionResultsType1>
{

    #region STATEMENTS

    int standardallowance;

    MarkerAllowances markerallowances = new();

    #endregion

    #region  Constructors

    public SetAllowanceHandler(MarkerAllowances _markerAllowances, int _standardallowance) 
    {
        markerallowances = _markerAllowances;
        this.standardallowance = _standardallowance;
    }

    #endregion

    #region Public overrides

    public override ConversionResultsType1 Handle(ReadObject request, ConversionResultsType1 conversionResult) 
    {

        request.Allowance = this.SetAllowance(request.Read_rsID_Max, this.standardallowance);

        base.Handle(request, conversionResult);

        return(conversionResult);
    } 
    #endregion

    #region Private methods

    private int SetAllowance(string marker, int allowance)
    {
        int result;
        try
        {
            // SingleOrDefault throws if the marker appears more than once in Markers, and the
            // catch rethrows that exception. An entry whose allowance is 0 means the standard
            // allowance applies: with a standard of 2, an entry of 0 gives 2 and an entry of 5
            // gives 5.
            if (this.markerallowances.Markers.SingleOrDefault(g => g.Item1 == marker).Item2 == 0)
            {
                result = allowance;
            }
            else
            {
                result = this.markerallowances.Markers.SingleOrDefault(g => g.Item1 == marker).Item2;
            }

            return (result);
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }
    #endregion

}
