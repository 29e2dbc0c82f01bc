/*
 * Holds a construction section's nodes and levels and hands out element ids. The first NextId call
 * seeds the counter through Identifier.GetNextId, and later calls add one.
 */
using System.Collections.Generic;
using Models.Aggregate;

namespace Models.Construction
{
    public sealed class Section
    {
        private const int EMPTY_ID = -1;

        public List<Point> Nodes { get; set; }
    
        public List<Level> Levels { get; set; }

        private volatile int _lastId = EMPTY_ID;
        
        public int LastId
        {
            get { return _lastId; }
            private set { _lastId = value; }
        }

        public int NextId()
        {
            if (_lastId == EMPTY_ID)
                return InitLastId();

            _lastId++;
            return _lastId;
        }

        public int InitLastId()
        {
            var id = Identifier.GetNextId(this);
            // The counter only rises, so a lower seed leaves it as it is: a last id of 5 and a
            // seed of 3 keep 5.
            if (id > LastId)
                _lastId = id;

            return _lastId;
        }
    }
}
