/*
 * Groups one storey's column, brace and beam elements together with the storey's elevation.
 */
using System.Collections.Generic;
namespace Models.SteelService
{
    public sealed class Floor
    {
        public List<Element> Columns { get; set; }//колонны
        public List<Element> Braces { get; set; }//раскосы
        public List<Element> Beams { get; set; }//балки
        public float Elevation { get; set; }//высота этажа
    }
}
