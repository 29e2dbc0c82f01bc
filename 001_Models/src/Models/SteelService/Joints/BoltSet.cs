/*
 * Holds one bolt assembly: a bolt with up to two washers and two nuts, sharing one base point and
 * offset. UpdatePosition pushes a new position into every part that is present. UpdateMetalWare
 * swaps in the parts a BoltSetType needs and reports whether all of them were supplied. Both
 * methods read and write the same _BasePoint and _BasePointOffset. Because UpdateMetalWare moves
 * only the bolt, a later UpdatePosition call is what places the new washers and nuts.
 */
namespace Models.SteelService.Joints {
	public sealed class BoltSet {
		public BoltSetType _Type { get; set; }

		public SSPoint3D _BasePoint { get; set; }
		public Offset _BasePointOffset { get; set; }

		public Bolt _Bolt { get; set; }

		public Washer _Washer2 { get; set; }
		public Washer _Washer1 { get; set; }

		public Nut _Nut1 { get; set; }
		public Nut _Nut2 { get; set; }

		public BoltSet () {}

		/// <summary>
		/// Both arguments must be non-null; otherwise nothing changes, not even the stored base
		/// point. Parts that are absent are skipped, so a WasherNut set with no second washer or
		/// nut still updates.
		/// </summary>
		public void UpdatePosition (SSPoint3D NewBasePoint, Offset NewBasePointOffset) {
			if (NewBasePoint != null && NewBasePointOffset != null)
			{
				_BasePoint = NewBasePoint;
				_BasePointOffset = NewBasePointOffset;

				if (_Bolt != null)
				{
					_Bolt.BasePoint = _BasePoint;
					_Bolt.BasePointOffset = _BasePointOffset;
				}

				if (_Washer2 != null)
				{
					_Washer2.BasePoint = _BasePoint;
					_Washer2.BasePointOffset = _BasePointOffset;
				}

				if (_Washer1 != null)
				{
					_Washer1.BasePoint = _BasePoint;
					_Washer1.BasePointOffset = _BasePointOffset;
				}

				if (_Nut1 != null)
				{
					_Nut1.BasePoint = _BasePoint;
					_Nut1.BasePointOffset = _BasePointOffset;
				}

				if (_Nut2 != null)
				{
					_Nut2.BasePoint = _BasePoint;
					_Nut2.BasePointOffset = _BasePointOffset;
				}
			}
		}

		/// <summary>
		/// Returns false and changes nothing when the type is not one of the three handled or any
		/// part it needs is null. Parts the type does not need keep their previous values rather
		/// than being cleared; for example, _Nut2 is untouched under WasherWasherNut.
		/// </summary>
		public bool UpdateMetalWare (BoltSetType NewType, Bolt NewBolt, Washer NewWasher2, Washer NewWasher1, Nut NewNut1, Nut NewNut2) {
			if (NewType == BoltSetType.WasherNut)
			{
				if (NewBolt != null && NewWasher1 != null && NewNut1 != null)
				{
					_Type = NewType;

					_Bolt = NewBolt;
					_Bolt.BasePoint = _BasePoint;
					_Bolt.BasePointOffset = _BasePointOffset;

					_Washer1 = NewWasher1;
					_Nut1 = NewNut1;

					return true;
				}
				else
				{
					return false;
				}
			}
			else if (NewType == BoltSetType.WasherWasherNut)
			{
				if (NewBolt != null && NewWasher2 != null && NewWasher1 != null && NewNut1 != null)
				{
					_Type = NewType;

					_Bolt = NewBolt;
					_Bolt.BasePoint = _BasePoint;
					_Bolt.BasePointOffset = _BasePointOffset;

					_Washer2 = NewWasher2;
					_Washer1 = NewWasher1;
					_Nut1 = NewNut1;

					return true;
				}
				else
				{
					return false;
				}
			}
			else if (NewType == BoltSetType.WasherWasherNutNut)
			{
				if(NewBolt != null && NewWasher2 != null && NewWasher1 != null && NewNut1 != null && NewNut2 != null)
				{
					_Type = NewType;

					_Bolt = NewBolt;
					_Bolt.BasePoint = _BasePoint;
					_Bolt.BasePointOffset = _BasePointOffset;

					_Washer2 = NewWasher2;
					_Washer1 = NewWasher1;
					_Nut1 = NewNut1;
					_Nut2 = NewNut2;

					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
	}
}
