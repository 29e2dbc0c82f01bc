/*
 * Base joint record with ids, type, insertion point and offset, design status and an optional bolt
 * design. Its export and query methods are virtual, and the base versions return null or -1.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Models.SteelService.Joints
{
	public class Joint : IJointExport
	{
		public const int START_ID = 0;

		public const int END_ID = 1;

		public int ID { get; set; }
		public int MasterID { get; set; }
		public List<int> ConnectedID { get; set; }

		public JointType Type { get; set; }

		public SSPoint3D InsertionPoint { get; set; }
		public Offset InsertionPointOffset { get; set; }

		internal ISteelServiceInterfaces Factory { get; set; }

		public DesignStatus Status { get; set; }
		public ISteelBoltsDesign _BoltsDesign { get; protected set; }

		public Joint() { }

		public Joint(ISteelServiceInterfaces _Factory, int _ID)
		{
			// A null factory throws ArgumentException; MasterID defaults to -1 and ConnectedID to
			// an empty list.
			if (_Factory == null)
				throw new ArgumentException("Argument [ISteelServiceInterfaces _Factory] is NULL!!!");

			Factory = _Factory;
			ID = _ID;

			MasterID = -1;
			ConnectedID = new List<int>();
			Type = JointType.Default;
			InsertionPoint = new SSPoint3D();
			InsertionPointOffset = new Offset();
			Status = DesignStatus.NonDesigned;
			_BoltsDesign = null;
		}

		public Joint(int _ID, int _MasterID, JointType _Type, List<int> _ConnectedID,
			SSPoint3D _InsertionPoint, Offset _InsertionPointOffset, ISteelServiceInterfaces _Factory)
		{
			if (_Factory == null)
				throw new ArgumentException("Argument [ISteelServiceInterfaces _Factory] is NULL!!!");

			Factory = _Factory;

			ID = _ID;
			MasterID = _MasterID;
			Type = _Type;
			ConnectedID = _ConnectedID;

			// The insertion offset is rebuilt with Offset's copy constructor, while ConnectedID
			// keeps the caller's own list.
			if (_InsertionPoint != null)
				InsertionPoint = new SSPoint3D(_InsertionPoint);
			else
				InsertionPoint = new SSPoint3D();

			if (_InsertionPointOffset != null)
				InsertionPointOffset = new Offset(_InsertionPointOffset);
			else
				InsertionPointOffset = new Offset();

			_BoltsDesign = null;
			_BoltsDesign = null;
		}

		/// <summary>
		/// A null argument leaves the current bolt design in place.
		/// </summary>
		public void UpdateHoleDiameter(ISteelBoltsDesign _boltsDesign)
		{
			if (_boltsDesign != null)
				_BoltsDesign = _boltsDesign;
		}

		public virtual List<Plate> PlatesExport()
		{
			return null;
		}

		public virtual List<BoltSet> BoltSetsExport()
		{
			return null;
		}

		public virtual int GetInsertionNodeIndex()
		{
			return -1;
		}

		public virtual double GetGapBetweenBeamAndSupport()
		{
			return -1;
		}
	}
}
