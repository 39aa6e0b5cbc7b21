/*
 * Defines a QSO as a flat set of public fields and keeps every logged contact in one shared static
 * list. The field set matters elsewhere too: NetworkLogging serializes every public field by name
 * through reflection. Adding, renaming or removing a field therefore changes the network record
 * format.
 */
using System.Collections.Generic;

namespace ZalleDor
{
    public class VariablesQSORecord
    {
        public int fldPrimaryKey;
        public double fldPoints;
        /// <summary>
        /// Apart from the key and the points, every field is a string, so times, frequencies and
        /// serial numbers are kept as text. frmGraph reads the hour out of fldTimeOnStr.
        /// </summary>
        public string fldAge, fldARCI, fldBand, fldCall, fldCategory, fldCheck, fldClass, fldComments, fldComputerName, fldContestID;
        public string fldContinent, fldCountryDXCC, fldCountryWorked, fldCountyR, fldCountyS, fldCQZone, fldDateStr, fldFists, fldFrequency;
        public string fldFuture1, fldFuture2, fldGridR, fldGridS, fldIARUZone, fldInitials, fldIOTA, fldITUZone, fldLightHouse;
        public string fldMode, fldModeContest, fldNameR, fldNameS, fldOperator;
        public string fldOther1, fldOther2, fldOther3, fldOther4, fldOther5, fldOther6, fldOther7, fldOther8;
        public string fldPower, fldPrecedence, fldPrefix, fldPropMode, fldQSLConfByR, fldQSLConfByS, fldQSLR, fldQSLS, fldQTHGroup;
        public string fldRstR, fldRstS, fldSatName, fldSection, fldSerialNoR, fldSerialNoS, fldSPC, fldSPCNum, fldState, fldStation;
        public string fldTenTen, fldTimeOffStr, fldTimeOnStr, fldTransmitterID;
    }

    public static class QSOList
    {
        /// <summary>
        /// ParseSpotLine searches this list for worked calls and prefixes, and frmGraph counts it
        /// by hour.
        /// </summary>
        public static List<VariablesQSORecord> QSOlist = new List<VariablesQSORecord>();
    }
}
