using System.Collections.Generic;
using System.Linq;
using Models.Construction;

namespace Models.SteelService
{
    /// <summary>
    /// Sorts the beams of an analytical model into prime and secondary beams using the model's connectivity.
    /// </summary>
    public sealed class UtilsConnectionModel
    {
        private Section analyticalModel;
        private Connectivity.Connections connectivityModel;
        private List<Beam> beams;
        private List<int> pointNodesBreces;

        /// <summary>
        /// Identifiers of the beams hosting a brace end.
        /// </summary>
        public List<int> beamsWithBreace;

        /// <summary>
        /// Identifiers of the secondary beams placed between columns.
        /// </summary>
        public List<int> secondBeamsBetweenColumn;

        /// <summary>
        /// Identifiers of the prime beams placed between columns.
        /// </summary>
        public List<int> primeBeamsBetweenColumn;

        /// <summary>
        /// Identifiers of the prime beams.
        /// </summary>
        public List<int> primeBeam;

        /// <summary>
        /// Identifiers of the secondary beams.
        /// </summary>
        public List<int> secondBeam;

        /// <summary>
        /// Creates the instance and sorts the beams of the model.
        /// </summary>
        /// <param name="analyticalModel"> The analytical model. </param>
        /// <param name="connectivityModel"> The connectivity of the model. </param>
        public UtilsConnectionModel(Section analyticalModel, Connectivity.Connections connectivityModel)
        {
            this.analyticalModel = analyticalModel;
            this.connectivityModel = connectivityModel;
            // All classification happens here, so the public lists are filled as soon as the
            // constructor returns.
            SeparateBeams();
        }

        private void SeparateBeams()
        {
            // Order matters. HelperMetod collects beams and brace end nodes. BeamsWithBreace needs
            // those. The next step needs beamsWithBreace, and PrimeBeams needs secondBeam.
            HelperMetod();
            BeamsWithBreace();
            FindBeamsBetweenColumnAndSecondBeam();
            PrimeBeams();
        }

        private void BeamsWithBreace()
        {
            beamsWithBreace = new List<int>();
            foreach (Beam beam in beams)
            {
                foreach (int point in pointNodesBreces)
                {
                    // beamsConnections is indexed by node number. A beam hosting several brace
                    // ends is added once per end, so duplicates are possible.
                    if (connectivityModel.beamsConnections[point].HostBeamId == beam.Id)
                        beamsWithBreace.Add(beam.Id);
                }
            }
        }

        private void FindBeamsBetweenColumnAndSecondBeam()
        {
            secondBeam = new List<int>();
            secondBeamsBetweenColumn = new List<int>();
            primeBeamsBetweenColumn = new List<int>();
            foreach (Beam beam in beams)
            {
                int startHostId = connectivityModel.beamsConnections[beam.Segment.StartPoint].HostBeamId;
                int endHostId = connectivityModel.beamsConnections[beam.Segment.EndPoint].HostBeamId;
                // Both ends rest on another beam and no brace end sits on this beam, so it is
                // secondary.
                if (startHostId != -1 && endHostId != -1 && beamsWithBreace.IndexOf(beam.Id) == -1)
                    secondBeam.Add(beam.Id);

                // A HostBeamId of -1 at both ends means neither end rests on a beam. The beam is
                // secondary if nothing is hosted on it, and prime if something is.
                if (startHostId == -1 && endHostId == -1)
                {
                    if (!connectivityModel.beamsConnections.Any(o => o.HostBeamId == beam.Id))
                    {
                        secondBeamsBetweenColumn.Add(beam.Id);
                        secondBeam.Add(beam.Id);
                    }
                    else
                        primeBeamsBetweenColumn.Add(beam.Id);
                }
            }
        }

        private void PrimeBeams()
        {
            // Prime is every beam not classed as secondary, including beams with only one end
            // resting on another beam.
            primeBeam = new List<int>();
            foreach (Beam beam in beams)
            {
                if (!secondBeam.Any(i => i == beam.Id))
                    primeBeam.Add(beam.Id);
            }
        }

        private void HelperMetod()
        {
            Section model = analyticalModel;
            beams = new List<Beam>();
            pointNodesBreces = new List<int>();
            for (int i = 0; i < model.Levels.Count; i++)
            {
                Level level = model.Levels[i];
                // Beams of all levels are gathered. Both end nodes of every brace are recorded,
                // with repeats kept.
                beams.AddRange(level.Beams);
                for (int j = 0; j < level.Braces.Count; j++)
                {
                    int startPoint = level.Braces[j].Segment.StartPoint;
                    int endPoint = level.Braces[j].Segment.EndPoint;
                    pointNodesBreces.Add(startPoint);
                    pointNodesBreces.Add(endPoint);
                }
            }
        }
    }
}
