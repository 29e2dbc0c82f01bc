/*
 * Read-only contracts for two simple steel joints, a brace joint and a fin plate joint. Every
 * property has only a getter, so geometry, plates, bolts, status and design results change only
 * through the Update methods. Each joint exposes its bolt-spacing helper as _BoltsDesign. The fin
 * plate joint's d0, e1, p1, e2, p2 and tmin carry the same names as the parameters of
 * ISteelBoltsDesign.CheckBoltSpacing. Status values come from DesignStatus and rebuild modes from
 * ReCreationType.
 */
namespace Models.SteelService.Joints
{
    public interface IBraceSimpleJoint
    {
        JointTypeVariant Var { get; }
        BoltSetType BoltSetType { get; }
        string BoltSetDescription { get; }
        int n1 { get; }
        int n2 { get; }
        double d { get; }
        double d0 { get; }
        double e2 { get; }

        double p2 { get; }

        double e1 { get; }
        double p1 { get; }

        double l1 { get; }

        double l2 { get; }

        double l3 { get; }

        double dx { get; }

        double dy { get; }

        double d1 { get; }

        double d2 { get; }

        double d3 { get; }


        double d4 { get; }

        double bep { get; }


        double hep { get; }

        double tep { get; }


        double btp { get; }


        double htp { get; }


        double ttp { get; }

        double tgp { get; }
        double extgp { get; }


        double sep { get; }


        double stp { get; }


        double sgp { get; }


        double tetta { get; }


        double gamma { get; }

        double angle { get; }


        double intdx { get; }


        double intdy { get; }


        double tw { get; }

        double tbr { get; }


        double alfa { get; }


        double alfa0 { get; }


        double betta { get; }

        double radius { get; }

        BraceDesignResults DesignResults { get; }

        int ind { get; }

        bool connectToWeb { get; }

        bool oneEdgeSupport { get; }

        ISteelBoltsDesign _BoltsDesign { get; }

        System.Collections.Generic.List<EndPlate> EndPlate { get; }

        TeePlate TeePlate { get; }

        GussetPlate GussetPlate { get; }

        System.Collections.Generic.List<BoltSet> Bolts { get; }

        /// <summary>
        /// Takes the brace, beam and column elements plus a ReCreationType. newConfig defaults to
        /// null, so a call may pass only the first four arguments.
        /// </summary>
        void UpdateConfiguration(Element brace, Element beam, Element column, ReCreationType reCreationType, BraceSimpleJointParams newConfig = null);

        void UpdateStatus(DesignStatus newStatus);

        /// <summary>
        /// All three weld values are set in one call; their names match the sep, stp and sgp
        /// properties.
        /// </summary>
        void UpdateWeldings(double _sep, double _stp, double _sgp);

        void UpdateDesignResults(BraceDesignResults newDesignResults);

        double CalculateNEdMax(double NEd, double K);
    }

    public interface IFinPlateSimpleJoint
    {
        JointTypeVariant Var { get; }
        BoltSetType BoltSetType { get; }
        string BoltSetDescription { get; }
        int ind { get; }
        double d { get; }

        double d0 { get; }

        double gh { get; }

        double e2b { get; }

        double e2 { get; }

        double p2 { get; }

        double e1 { get; }

        double e1b { get; }

        double p1 { get; }

        double ln { get; }

        double he { get; }

        double toUpperFlange { get; }

        double dnt { get; }

        double dnb { get; }

        double hp { get; }

        double bp { get; }

        double tp { get; }

        double dx { get; }

        double dy { get; }

        double s { get; }

        int n1 { get; }

        int n2 { get; }

        FinPlateDesignResult DesignResults { get; }

        double primHpMax { get; }

        double secHpMin { get; }

        double secHpMax { get; }

        double tw { get; }

        double sech { get; }

        double tmin { get; }

        bool connectToWeb { get; }

        #region BoltsSup

        ISteelBoltsDesign _BoltsDesign { get; }

        FinPlate FinPlate { get; }

        System.Collections.Generic.List<BoltSet> Bolts { get; }

        #endregion BoltsSup

        void UpdateDesignResults(FinPlateDesignResult newDesignResults);

        /// <summary>
        /// Fin plate counterpart of the brace UpdateConfiguration. It takes secBeam and primBeam
        /// instead of three elements and has the same optional null newConfig.
        /// </summary>
        void UpdateConfiguration(Element secBeam, Element primBeam, ReCreationType reCreationType, FinPlateJointParams newConfig = null);

        /// <summary>
        /// Returns FinPlateJointParams, the type of UpdateConfiguration's newConfig, so the result
        /// can be passed there. isCanIncreasingN1, by contrast, returns only a bool.
        /// </summary>
        FinPlateJointParams isCanIncreasingDiam(Bolt curBolt);

        bool isCanIncreasingN1();

        System.Collections.Generic.List<BoltForce> GetBoltPositions();

        void UpdateStatus(DesignStatus newStatus);

        double GetMaxHe();
    }
}
