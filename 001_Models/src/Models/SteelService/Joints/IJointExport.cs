using System.Collections.Generic;

namespace Models.SteelService.Joints
{
    /// <summary>
    /// A joint implementing this exposes its plates, bolt sets and parent node through these three
    /// calls.
    /// </summary>
    public interface IJointExport
    {
        // Метод возвровращает листы всех пластин
        List<Plate> PlatesExport();

        // Метод возвраящает листы всех сборок болтов
        List<BoltSet> BoltSetsExport();

        // Метод возвращает родительский узел
        int GetInsertionNodeIndex();
    }
}
