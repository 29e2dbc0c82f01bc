namespace Models.Scenarios.ArchitecturalData
{
    public enum UnitsEnum
    {
        /// <summary>
        /// empty is zero, so an unset unit is empty rather than metres.
        /// </summary>
        empty,
        m,       // meter
        m2,      // square meters
        m3,      // cubic meters
        cm,      // centimeter
        cm2,     // square centimeter
        cm3,     // cubic centimeter
        mm,      // milimeter
        mm2,     // square milimeter
        mm3,     // cubic milimeter
        kg,      // kilogram
        mton,    // metric tonne
        kgm,     // kilogram meters

        /// <summary>
        /// Written kg_div_m because an identifier cannot contain a slash.
        /// </summary>
        kg_div_m,// = kg/m = kilograms per meter
        pct,     // percent
        nr,      // number
        kW,      // kW

        // imperial units
        ft,      // feet
        /// <summary>
        /// Imperial entries follow the metric ones; appending keeps earlier values stable.
        /// </summary>
        ft2,     // square feet
        ft3,     // cubic feet
        item,    // description
        qty,     // quantity
        inch,    // inch
        inch2,   // square inch
        inch3,   // cubic inch

        lb,      // pound = mass (not weight...), US
        iton,    // imperial tonne, UK
        uston,   // US ston, US
        cy,      // cubic yard, UK
        sf,      // surface square feet, not SI
        lf,      // linear feet, not SI
    }
}
