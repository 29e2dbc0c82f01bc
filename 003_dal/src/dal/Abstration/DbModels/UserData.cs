using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using DesignData.JsonHelper;
using MongoDB.Bson.Serialization.Attributes;
using Platform.Nemesis.DAL.Abstration.Models;
using Models.Architecture;

namespace Platform.Nemesis.DAL.Models
{
    /// <summary>
    /// Each value is kept as a JSON string in _userData, which is the part Mongo stores because
    /// UserData is BsonIgnore. JSON output shows only UserData, because _userData is JsonIgnore.
    /// </summary>
    public class UserDataObject : IDeepCopy<UserDataObject>
    {
        [JsonIgnore]
        public Dictionary<string, string> _userData { get; set; }

        [BsonIgnore]
        public Dictionary<string, object> UserData
        {
            // Every read deserialises all entries into a new dictionary. Changing the returned
            // dictionary or its values never changes stored data; use the setter or
            // AddUserDataObject instead.
            get { return _userData?.ToDictionary(p => p.Key, p => p.Value.FromJson<object>() ); }
            // Replaces the whole map, and null clears it to null.
            set { _userData = value?.ToDictionary(p => p.Key, p => p.Value.AsJson()); }
        }

        /// <summary>
        /// Add user-defind data to the object
        /// </summary>
        /// <param name="key"></param>
        /// <param name="data"></param>
        public void AddUserDataObject(string key, object data)
        {
            // The value is serialised before anything else. A null key makes the dictionary throw.
            string sdata = data.AsJson();
            if (_userData == null)
            {
                _userData = new Dictionary<string, string>();
            }
            // Adds or overwrites, so for a repeated key the last write wins.
            if (_userData.ContainsKey(key))
            {
                _userData[key] = sdata;
            }
            else
            {
                _userData.Add(key, sdata);
            }
        }

        public UserDataObject DeepCopy()
        {
            // Values go through the getter and setter, so they are deserialised and then
            // serialised again, and the copy ends up with its own strings.
            return new UserDataObject { UserData = UserData?.ToDictionary(p => p.Key, p => p.Value) };
        }
    }

    /// <summary>
    /// Space for arbitrary user data
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class UserSpaceDataDB : UserDataObject, IDeepCopy<UserSpaceDataDB>, ICreationAndUpdating
    {
        /// <summary>
        /// Relevant user
        /// </summary>
        [BsonId]
        public string UserId { get; set; }

        public UserConfig Config { get; set; }


        public DateTime UpdatingTime { get; set; }
        public DateTime CreationTime { get; set; }

        /// <summary>
        /// UserId is the document _id, so there is one document per user, and a copy maps to the
        /// same stored record.
        /// </summary>
        public UserSpaceDataDB DeepCopy()
        {
            return new UserSpaceDataDB
            {
                UserId = this.UserId,
                UserData = UserData?.ToDictionary(p => p.Key, p => p.Value),
                Config = Config?.DeepCopy(),
                UpdatingTime = UpdatingTime,
                CreationTime = CreationTime
            };
        }
    }

    /// <summary>
    /// The times are longs, unlike the DateTime fields on UserSpaceDataDB.
    /// </summary>
    public sealed class UserDataVM
    {
        public long CreationTime { get; set; }

        public long UpdatingTime { get; set; }
        public Dictionary<string, object> UserData { get; set; }

        public UserConfig Config { get; set; }
    }

    /// <summary>
    /// This is a user configuration object that is placed in the user space
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class UserConfig: IDeepCopy<UserConfig>
    {
        public MagneticsConfig Magnetics { get; set; }


        public bool IsImperial { get; set; }

        /// <summary>
        /// Descripion for client hotkey presets.
        /// Hotkeys that corresponds to the preset is transcendter's inner logic and it is not relative for server
        /// </summary>
        public string HotKeyPreset { get; set; }

        /// <summary>
        /// Return the default version of user configuration
        /// </summary>
        /// <returns>UserConfig</returns>
        public static UserConfig CreateDefault()
        {
            // Magnetics and HotKeyPreset are left null.
            return new UserConfig
            {
                IsImperial = true,
            };
        }

        public UserConfig DeepCopy()
        {
            // A null HotKeyPreset becomes an empty string, so a copy of CreateDefault() differs
            // from its source in that field.
            return new UserConfig
            {
                Magnetics = Magnetics?.DeepCopy(),
                IsImperial = IsImperial,
                HotKeyPreset = HotKeyPreset ?? string.Empty,
            };
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class MagneticsConfig: IDeepCopy<MagneticsConfig>
    {
        #region General
        public SourceData Source { get; set; }

        public GlobalData Global { get; set; }

        public MultiplierData Multiplier { get; set; }
        #endregion

        #region Snaps
        /// <summary>
        /// Snap should appears when a current cursour position is close to an any endpoint of a building element
        /// </summary>
        public SnapDistanceData PointToPoint { get; set; }

        /// <summary>
        /// Snap should appears when a current cursour position is close to an any middle point of a building element
        /// </summary>
        public SnapDistanceData PointToMiddlePoint { get; set; }

        /// <summary>
        /// Snap should appears when a current cursour position is close to a perpendicular line from any building element
        /// </summary>
        public SnapDistanceData PointByLine { get; set; }

        /// <summary>
        /// Snap should appears when a user is drawing a line with an angle that is multiplicity of 45 degree
        /// </summary>
        public SnapAngleData PointByLineAngle { get; set; }

        /// <summary>
        /// Snap should appears when a current cursour position is close to an intersection of two building elements
        /// </summary>
        public SnapDistanceData pointByIntersectedLines { get; set; }

        /// <summary>
        /// Snap should appears when a user is drawing a perpendicular line from any building element
        /// </summary>
        public SnapAngleData PointByPerpendicular { get; set; }

        /// <summary>
        /// Snap should appears when a user wants to set a bulding element angle to a certain point in global coordinate system
        /// </summary>
        public SnapAngleData2 PointByAngle { get; set; }

        /// <summary>
        /// Snap should appears when user wants to rotate building element with a certain angle in a global coordintate system
        /// </summary>
        public SnapAngleData2 RotationAngle { get; set; }
        #endregion

        /// <summary>
        /// Return the default version of magnetics config
        /// </summary>
        /// <returns>MagneticsConfig</returns>
        public static MagneticsConfig GetDefault()
        {
            return null;
        }

        public MagneticsConfig DeepCopy()
        {
            // Each snap section is copied on its own, and a null section stays null.
            return new MagneticsConfig
            {
                Source = Source?.DeepCopy(),
                Global = Global?.DeepCopy(),
                Multiplier = Multiplier?.DeepCopy(),
                PointToPoint = PointToPoint?.DeepCopy(),
                PointToMiddlePoint = PointToMiddlePoint?.DeepCopy(),
                PointByLine = PointByLine?.DeepCopy(),
                PointByLineAngle = PointByLineAngle?.DeepCopy(),
                pointByIntersectedLines = pointByIntersectedLines?.DeepCopy(),
                PointByPerpendicular = PointByPerpendicular?.DeepCopy(),
                PointByAngle = PointByAngle?.DeepCopy(),
                RotationAngle = RotationAngle?.DeepCopy(),
            };
        }
    }

    /// <summary>
    /// Adds MinDistance to the IsEnabled flag inherited from SnapData.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class SnapDistanceData : SnapData, IDeepCopy<SnapDistanceData>
    {
        /// <summary>
        /// Min distance to select location as the one belonging to current element
        /// </summary>
        public Holder<decimal> MinDistance { get; set; }

        /// <summary>
        /// Declared with new, so a call through a SnapData reference runs the base copy, which
        /// returns a plain SnapData without MinDistance.
        /// </summary>
        public new SnapDistanceData DeepCopy()
        {
            return new SnapDistanceData
            {
                IsEnabled = IsEnabled?.DeepCopy(),
                MinDistance = MinDistance?.DeepCopy(),
            };
        }
    }

    [BsonIgnoreExtraElements]
    public class SnapData: IDeepCopy<SnapData>
    {
        public Holder<bool> IsEnabled { get; set; }

        public SnapData DeepCopy()
        {
            return new SnapData
            {
                IsEnabled = IsEnabled?.DeepCopy(),
            };
        }
    }
}
