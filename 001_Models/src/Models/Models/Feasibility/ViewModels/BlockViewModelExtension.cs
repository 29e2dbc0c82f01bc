/*
 * Computes floor-area figures for a BlockViewModel and builds one from a Layout. GetUnitsNIA and
 * the Get*GIA helpers each return a new Area summed from one part of the forms. GetTotalArea
 * combines them with a circulation gross-up, and GetMeanFloorPlateGIA, CheckMaxFloorPlateGIA and
 * UpdateCirculationAreaPercent derive per-floor and ratio values from those sums.
 * GenerateBlockViewModel walks the layout's spaces once and routes each by category to a private
 * Add* helper, which mutates and returns the same view model; any uncovered contour area is then
 * booked as a hall. Hall and Kernel entries are stored among the ground-ups, which is how
 * GetCirculationGIA later finds them by name.
 */
using Models.Aggregate;
using Models.Feasibility.ViewModels;
using Models.Scenarios.ArchitecturalData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.Feasibility.Extensions
{
    public static class BlockViewModelExtension
    {
        #region Default Properties
        /// <summary>
        /// Efficiency values outside the range (0, 1] are replaced with this, so commercial GLA
        /// equals GIA when no valid efficiency is set.
        /// </summary>
        private const float _defaultEfficiency = 1;
        private const float _zero = 0;
        private const int _categoryBase = 100000;
        private const int _typeBase = 10000;
        /// <summary>
        /// Unit read by CheckMaxFloorPlateGIA; the raised value it stores is built explicitly in
        /// m2, which matches this constant.
        /// </summary>
        private const UnitsEnum curUnit = UnitsEnum.m2;
        //CategoryBase(index) = 100000 * ( index+1 ) , index begins from 0
        //TypeBase(index)     = 10000  * index , index beigins from 0
        #endregion
        #region Magic strings
        private static readonly string _hallName = ContourCategory.Hall.ToString();
        private static readonly string _kernelName = ContourCategory.Kernel.ToString();
        private static readonly string _unknownSpace = "Unknown";
        #endregion
        /// <summary>
        /// These are public, non-readonly statics shared by every caller. In this class only
        /// KernelStartId is read, as KernelStartId - 1 for the hall built from leftover contour
        /// area.
        /// </summary>
        public static int HallStartId = 1000; // ApartmentID(i) > HallStartID - 1, i \in [0, NumberOfApartments)
        public static int KernelStartId = 2000; // HallStartID(i) > KernelStartID - 1, i \in [0, NumberOfApartments)
        public static int ComercialStartId = 3000; // KernelStartID(i) > CommercialStartId -1, i \in [0, NumberOfCommercialFloors*numberOfCOmmercialPerFLoor)
        public static int AmenityStartId = 4000; //CommercialStartID(i) > AmenityStartID -1, i \in [0, NumberOfAmenityFloors*numberOfAmenityPerFloor)
        public static int GroundUpStartId = 5000; //AmenityStartID(i) > GroundUpStartId, i \in [0, NumberOfGroundUpSpace)
        public static int ApartmentStartId = 6000; //GroundUpStartID(i) > ApartmentStartId - 1, i \in [0, NumberOfApartments*NumberOfApartmentPerFLoor)
        /// <summary>
        /// This method calculates the Max Floor Area
        /// </summary>
        /// <param name="blockViewModel"></param>
        public static void CheckMaxFloorPlateGIA(this BlockViewModel blockViewModel)
        {
            // Raises MaxFloorPlateGIA to the mean storey GIA when it is smaller and never lowers
            // it. For example, 4,800 m2 over 8 stories gives 600, so a stored 550 becomes 600
            // while a stored 700 is kept. GetTotalArea throws first if MaxFloorPlateGIA is null.
            decimal meanFloorGIA = GetMeanFloorPlateGIA(blockViewModel, curUnit);
            if (blockViewModel.AreasForm.MaxFloorPlateGIA.GetInUnits(curUnit) < meanFloorGIA)
            {
                blockViewModel.AreasForm.MaxFloorPlateGIA = new Area(meanFloorGIA, UnitsEnum.m2);
            }
        }
        public static void PrintStatistic(this BlockViewModel blockViewModel,string type)
        {
        }
        /// <summary>
        /// Divides GetTotalArea by StoriesNumber: 5,000 m2 over 10 stories gives 500. Zero stories
        /// makes the decimal division throw DivideByZeroException.
        /// </summary>
        public static decimal GetMeanFloorPlateGIA(BlockViewModel blockViewModel, UnitsEnum curUnit)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            if (blockViewModel.BlockForm == null)
            {
                throw new ArgumentNullException("BlockForm");
            }

            Area totalArea = GetTotalArea(blockViewModel, curUnit);
            return totalArea.GetInUnits(curUnit)/(decimal)blockViewModel.BlockForm.StoriesNumber;
        }

        #region Total Values of Block
        /// <summary>
        /// this method sum up all of the areas
        /// one caveats, if the user choses to have hall or kernel, in this case this will not work
        /// </summary>
        /// <param name="blockViewModel"></param>
        /// <returns></returns>
        public static Area GetTotalArea(BlockViewModel blockViewModel, UnitsEnum curUnit, bool debugPrint = false)
        {
            // The view model, AreasForm, BlockForm and MaxFloorPlateGIA must all be present; each
            // missing one raises ArgumentNullException named after it.
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            if (blockViewModel.AreasForm == null)
            {
                throw new ArgumentNullException("AreasForm");
            }
            if (blockViewModel.BlockForm == null)
            {
                throw new ArgumentNullException("BlockForm");
            }
            if (blockViewModel.AreasForm.MaxFloorPlateGIA == null)
            {
                throw new ArgumentNullException("MaxFloorPlateGIA");
            }

            // Order matters here. Circulation is grossed up from units, amenity and ground-up area
            // only, so commercial area must be added after that step.
            Area totalArea = new Area(0,curUnit);

            Area unitsSumArea = blockViewModel.GetUnitsNIA(curUnit);
            totalArea.Add(unitsSumArea);

            Area amenitySumArea = blockViewModel.GetAmenityGIA(curUnit);
            totalArea.Add(amenitySumArea);

            Area groundUpSumArea = blockViewModel.GetGroundUpGIA(curUnit);
            totalArea.Add(groundUpSumArea);

            // Grosses the running total up so that circulation is the Circulation fraction of the
            // result. With 800 m2 and Circulation 0.2, 800 × 0.2 / 0.8 = 200, giving 1,000, of
            // which 200 is 20%. A Circulation of exactly 1 makes the float ratio infinite, and the
            // decimal cast then throws OverflowException.
            Area circulationSumArea = new Area(totalArea.GetInUnits(curUnit) * (decimal)(blockViewModel.AreasForm.Circulation / (1 - blockViewModel.AreasForm.Circulation)), curUnit);
            totalArea.Add(circulationSumArea.GetInUnits(curUnit), curUnit);


            // Commercial GIA is added last and outside the gross-up, so it carries no circulation
            // share.
            Area commecrialSumArea = blockViewModel.GetCommercialGIA(curUnit);
            totalArea.Add(commecrialSumArea.GetInUnits(curUnit), curUnit);

            return totalArea;
        }
        /// <summary>
        /// Recomputes AreasForm.Circulation as hall-plus-kernel area divided by units plus amenity
        /// plus ground-up area, always in m2. Hall and Kernel entries are themselves ground-ups, so
        /// they also sit in the denominator. For example, units 600, amenity 100 and ground-ups 300
        /// (200 of them hall) give 200 / 1000 = 0.2. A zero denominator stores 0 instead of
        /// dividing. AreasForm must be non-null for the final assignment.
        /// </summary>
        public static void UpdateCirculationAreaPercent(this BlockViewModel blockViewModel)
        {
            var curUnit = UnitsEnum.m2;

            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            
            Area NIAArea = blockViewModel.GetUnitsNIA(curUnit);
            Area CommercialGLAArea = blockViewModel.GetAmenityGIA(curUnit);

            // NIAArea is a new Area built by GetUnitsNIA, so accumulating the other sums into it
            // changes nothing stored on the view model's unit types.
            NIAArea.Add(CommercialGLAArea); 
            
            Area amenityArea = blockViewModel.GetGroundUpGIA(curUnit);
            NIAArea.Add(amenityArea); 

            Area circulationGIA = blockViewModel.GetCirculationGIA(curUnit);// we do not consider half of solid with circulation 

            // so only CirculationGIA and NIAArea has effect on this calculations

            blockViewModel.AreasForm.Circulation = NIAArea.GetInUnits(curUnit) == decimal.Zero ? _zero : (float)((circulationGIA.GetInUnits(curUnit) / NIAArea.GetInUnits(curUnit)));
            // Circulation = Net Circulation Area / NIA
        }

        /// <summary>
        /// NIA
        /// </summary>
        /// <param name="blockViewModel"></param>
        /// <param name="curUnit"></param>
        /// <returns></returns>
        public static Area GetUnitsNIA(this BlockViewModel blockViewModel, UnitsEnum curUnit)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            // Sums Number × Area over every type of every category, treating each stored type Area
            // as a per-unit mean (see AddApartmentArea). Three units averaging 60 m2 contribute
            // 180. A missing UnitsForm or list gives zero rather than throwing.
            Area unitsArea = new Area(decimal.Zero, curUnit);
            if (blockViewModel.UnitsForm != null && blockViewModel.UnitsForm.UnitsByCategory != null)
            {
                foreach (var category in blockViewModel.UnitsForm.UnitsByCategory)
                {
                    if (category.UnitsByType != null)
                    {
                        foreach (var type in category.UnitsByType)
                        {
                            unitsArea.Add(((decimal)type.Number) * type.Area.GetInUnits(curUnit), curUnit);
                        }
                    }
                }
            }
            return unitsArea;
        }
        /// <summary>
        /// NIA
        /// </summary>
        /// <param name="blockViewModel"></param>
        /// <param name="curUnit"></param>
        /// <returns></returns>
        public static Area GetAmenityGIA(this BlockViewModel blockViewModel, UnitsEnum curUnit)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            // Adds each amenity's Area as stored. A null AreasForm or Amenities list yields a zero
            // Area in curUnit.
            Area amenityArea = new Area(decimal.Zero, curUnit);
            if (blockViewModel.AreasForm != null && blockViewModel.AreasForm.Amenities != null)
            {
                foreach (var amenity in blockViewModel.AreasForm.Amenities)
                {
                    amenityArea.Add(amenity.Area);
                }
            }
            return amenityArea;
        }
        /// <summary>
        /// NIA
        /// </summary>
        /// <param name="blockViewModel"></param>
        /// <param name="curUnit"></param>
        /// <returns></returns>
        public static Area GetGroundUpGIA(this BlockViewModel blockViewModel, UnitsEnum curUnit)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            // Includes every ground-up entry, so the Hall and Kernel entries added by
            // GenerateBlockViewModel are part of this sum.
            Area groundUpArea = new Area(decimal.Zero, curUnit);
            if (blockViewModel.AreasForm != null && blockViewModel.AreasForm.GroundUps != null)
            {
                foreach (var groundUp in blockViewModel.AreasForm.GroundUps)
                {
                    groundUpArea.Add(groundUp.Area);
                }
            }
            return groundUpArea;
        }
        /// <summary>
        /// Converts stored commercial GLA back to GIA by dividing by the efficiency, which is
        /// treated as 1 when outside (0, 1]. For example, 80 m2 at 0.8 gives 100 m2, the inverse of
        /// the multiplication in AddCommercialSpaceArea. Only the local copy of the efficiency is
        /// replaced; the stored Efficiency is left as it is.
        /// </summary>
        public static Area GetCommercialGIA(this BlockViewModel blockViewModel, UnitsEnum curUnit)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            Area amenityArea = new Area(decimal.Zero, curUnit);
            if (blockViewModel.AreasForm != null && blockViewModel.AreasForm.CommercialAreas != null)
            {
                var eff = blockViewModel.AreasForm.CommercialAreas.Efficiency;
                if (blockViewModel.AreasForm.CommercialAreas.Efficiency <= _zero || blockViewModel.AreasForm.CommercialAreas.Efficiency > _defaultEfficiency)
                {
                    eff = _defaultEfficiency;
                }
                foreach (var amenity in blockViewModel.AreasForm.CommercialAreas.Areas)
                {
                    //remember GIA  = GLA/efficiency for comercial spaces only
                    amenityArea.Add(amenity.Area.GetInUnits(curUnit) / (decimal)eff, curUnit);
                }
            }
            return amenityArea;
        }
        /// <summary>
        /// Picks ground-up entries whose Name exactly equals the Hall or Kernel enum name, using an
        /// ordinal, case-sensitive string comparison. Entries named from the request form or as
        /// Unknown are not counted.
        /// </summary>
        public static Area GetCirculationGIA(this BlockViewModel blockViewModel, UnitsEnum curUnit)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            Area circulationArea = new Area(decimal.Zero, curUnit);
            if (blockViewModel.AreasForm != null && blockViewModel.AreasForm.GroundUps != null)
            {
                foreach (var item in blockViewModel.AreasForm.GroundUps)
                {
                    if (_hallName.Equals(item.Name) || _kernelName.Equals(item.Name))// we just consider the area as the area without considering the thickness of partition walls
                    {
                        circulationArea.Add(item.Area);
                    }
                }
            }

            return circulationArea;
        }
        #endregion

        #region Id generation for frontEnd
        /// <summary>
        /// 
        /// </summary>
        /// <param name="category"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int GetApartmentBaseId(ApartmentCategory category,ApartmentType type)
        {
            // Category 0 with type 2 gives 100000 + 20000 = 120000, and category 1 with type 0
            // gives 200000. Distinct pairs stay distinct only while the type index is below 10,
            // since type 10 reaches the next category's base.
            return (_categoryBase * ((int)category + 1)) +(_typeBase * (int)type);
        }
        #endregion

        #region Layout Creator
        /// <summary>
        /// Fills blockViewModel in place from layout and returns the same instance.
        /// requestBlockViewModel supplies display names through its AreasForm and is read only for
        /// amenity, commercial and ground-up spaces. Categories without a case are skipped but
        /// still subtract their contour area from the remainder. A null layout.Contour fails in
        /// MaxFloorPlateArea with ArgumentNullException.
        /// </summary>
        public static BlockViewModel GenerateBlockViewModel(this BlockViewModel blockViewModel, Layout layout, BlockViewModel requestBlockViewModel)
        {
            if (layout == null)
            {
                throw new ArgumentNullException("layout");
            }
            if (layout.Spaces == null)
            {
                throw new ArgumentNullException("Spaces");
            }
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            
            //sets max floor area 
            blockViewModel = MaxFloorPlateArea(blockViewModel, layout.Contour);
            // A Hall space anywhere in the layout suppresses the synthetic hall; Kernel spaces do
            // not.
            bool addKernel = true;
            // Starts at the full contour area and loses each space's contour area whatever its
            // category, basements included.
            double remainedArea = layout.Contour.Area();
            foreach (var space in layout.Spaces)
            {
                switch (space.SpaceAreaCategory)
                {
                    case ContourCategory.Basement:
                        blockViewModel = AddBasementArea(blockViewModel, space);
                        break;
                    case ContourCategory.Amenity:
                        blockViewModel = AddAmenitySpaceArea(blockViewModel, space, requestBlockViewModel.AreasForm);
                        break;
                    case ContourCategory.Commercial:
                        blockViewModel = AddCommercialSpaceArea(blockViewModel, space, requestBlockViewModel.AreasForm);
                        break;
                    case ContourCategory.GroundUps:
                        blockViewModel = AddGroundUpSpaceArea(blockViewModel, space, requestBlockViewModel.AreasForm);
                        break;
                    case ContourCategory.Hall:
                        addKernel = false;
                        blockViewModel = AddHallArea(blockViewModel, space);
                        break;
                    case ContourCategory.Kernel:
                        blockViewModel = AddKernelArea(blockViewModel, space);
                        break;
                    case ContourCategory.Apartment:
                        blockViewModel = AddApartmentArea(blockViewModel, space);
                        break;
                }
                remainedArea -= space.Contour.Area();
            }
            // Leftover area becomes a hall with id KernelStartId - 1, which is 1999 with the
            // default. For example, a 1,000 m2 contour with 850 m2 of spaces and no Hall space
            // adds a 150 m2 hall. A zero or negative leftover adds nothing.
            if (addKernel && remainedArea > 0)
            {
                blockViewModel = AddHallArea(blockViewModel, new Area((decimal)remainedArea, UnitsEnum.m2), KernelStartId - 1);
            }
            return blockViewModel;
        }
        #region Specific Types
        private static BlockViewModel MaxFloorPlateArea(BlockViewModel blockViewModel, Aggregate.Polygon contour)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            if (contour == null)
            {
                throw new ArgumentNullException("contour");
            }
            if(blockViewModel.AreasForm == null)
            {
                blockViewModel.AreasForm = new AreasForm();
            }
            // MaxFloorPlateGIA only grows: it becomes the contour area when unset or smaller
            // (compared in m2), and a larger stored value is kept.
            Area MaxFloorArea = new Area((decimal)contour.Area(),UnitsEnum.m2);
            if (blockViewModel.AreasForm.MaxFloorPlateGIA == null)
            {
                blockViewModel.AreasForm.MaxFloorPlateGIA = MaxFloorArea;
            }
            else if (blockViewModel.AreasForm.MaxFloorPlateGIA.GetInUnits(UnitsEnum.m2) < MaxFloorArea.GetInUnits(UnitsEnum.m2))
            {
                blockViewModel.AreasForm.MaxFloorPlateGIA = MaxFloorArea;
            }
            return blockViewModel;
        }

        private static BlockViewModel AddBasementArea(BlockViewModel blockViewModel, SpaceArea space)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            if (space == null)
            {
                throw new ArgumentNullException("space");
            }
            if (blockViewModel.BlockForm == null)
            {
                throw new ArgumentNullException("BlockForm");
            }
            // The area is assigned rather than added, so with several basement spaces the last
            // one's area remains. Unlike the other helpers, this one throws instead of creating a
            // missing BlockForm.
            blockViewModel.BlockForm.Basement = new Area((decimal)space.Contour.Area(), UnitsEnum.m2);
            return blockViewModel;
        }

        private static BlockViewModel AddCommercialSpaceArea(BlockViewModel blockViewModel, SpaceArea space,AreasForm areasForm)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            if (space == null)
            {
                throw new ArgumentNullException("space");
            }
            if (blockViewModel.AreasForm == null)
            {
                blockViewModel.AreasForm = new AreasForm();
            }
            if (areasForm == null)
            {
                throw new ArgumentNullException("space");
            }
            if (areasForm.CommercialAreas == null)
            {
                throw new ArgumentNullException("CommercialAreas");
            }
            if (areasForm.CommercialAreas.Areas == null)
            {
                throw new ArgumentNullException("Areas");
            }
            // The display name comes from the request entry with the same SpaceAreaId, or becomes
            // "Unknown <id>" when there is none.
            var parentSpace = areasForm.CommercialAreas.Areas.FirstOrDefault(o => o.Id == space.SpaceAreaId);
            string name = parentSpace != null ? parentSpace.Name : string.Format("{0} {1}", _unknownSpace, space.SpaceAreaId);
            if (blockViewModel.AreasForm.CommercialAreas == null)
            {
                blockViewModel.AreasForm.CommercialAreas = new CommercialAreas { Areas = new List<CommercialArea>() };
            }
            if (blockViewModel.AreasForm.CommercialAreas.Areas == null)
            {
                blockViewModel.AreasForm.CommercialAreas.Areas = new List<CommercialArea>();
            }
            // Normalises the target form's efficiency to (0, 1] before it scales area, so the
            // multiplier below is never zero, negative or above 1.
            if (blockViewModel.AreasForm.CommercialAreas.Efficiency <= _zero || blockViewModel.AreasForm.CommercialAreas.Efficiency > _defaultEfficiency)
            {
                blockViewModel.AreasForm.CommercialAreas.Efficiency = _defaultEfficiency;
            }
            var commercialArea = blockViewModel.AreasForm.CommercialAreas.Areas.FirstOrDefault(o => o.Id == space.SpaceAreaId);
            // Entries are merged by SpaceAreaId. A second space with an existing id adds to that
            // entry and marks it Splitable instead of creating another.
            if (commercialArea == null)
            {
                commercialArea = new CommercialArea
                {
                    Id = space.SpaceAreaId,
                    Name = name,
                    Area = new Area(decimal.Zero, UnitsEnum.m2)
                };
                blockViewModel.AreasForm.CommercialAreas.Areas.Add(commercialArea);
            }
            else
            {
                commercialArea.Splitable = true;
            }
            // Stores GLA as contour area × efficiency, added to the running total. Two 50 m2
            // spaces with id 7 at efficiency 0.8 give 40 and then 80 m2, which GetCommercialGIA
            // turns back into 100 m2 of GIA.
            decimal area = (decimal)space.Contour.Area() * (decimal)blockViewModel.AreasForm.CommercialAreas.Efficiency;
            area += commercialArea.Area.GetInUnits(UnitsEnum.m2);
            commercialArea.Area = new Area(area,UnitsEnum.m2);//GLA
            return blockViewModel;
        }

        private static BlockViewModel AddAmenitySpaceArea(BlockViewModel blockViewModel, SpaceArea space , AreasForm areasForm)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            if (space == null)
            {
                throw new ArgumentNullException("space");
            }
            if (blockViewModel.AreasForm == null)
            {
                blockViewModel.AreasForm = new AreasForm();
            }
            if (blockViewModel.AreasForm.Amenities == null)
            {
                blockViewModel.AreasForm.Amenities = new List<FunctionalArea>();
            }
            // areasForm must be non-null; only its Amenities list is checked.
            if (areasForm.Amenities == null)
            {
                throw new ArgumentNullException("CommercialAreas");
            }
            // Same naming rule as commercial spaces. Repeated spaces with one SpaceAreaId
            // accumulate their contour area into a single amenity, with no efficiency applied.
            var parentSpace = areasForm.Amenities.FirstOrDefault(o => o.Id == space.SpaceAreaId);
            string name = parentSpace != null ? parentSpace.Name : string.Format("{0} {1}", _unknownSpace, space.SpaceAreaId);
            var amenity = blockViewModel.AreasForm.Amenities.FirstOrDefault(o => o.Id == space.SpaceAreaId);
            if (amenity == null)
            {
                amenity = new FunctionalArea
                {
                    Id = space.SpaceAreaId,
                    Name = name,
                    Area = new Area(decimal.Zero, UnitsEnum.m2)
                };
                blockViewModel.AreasForm.Amenities.Add(amenity);
            }
            amenity.Area = new Area((decimal)space.Contour.Area() + amenity.Area.GetInUnits(UnitsEnum.m2), UnitsEnum.m2);
            return blockViewModel;
        }

        private static BlockViewModel AddGroundUpSpaceArea(BlockViewModel blockViewModel, SpaceArea space, AreasForm areasForm)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            if (space == null)
            {
                throw new ArgumentNullException("space");
            }
            if (blockViewModel.AreasForm == null)
            {
                blockViewModel.AreasForm = new AreasForm();
            }
            if (blockViewModel.AreasForm.GroundUps == null)
            {
                blockViewModel.AreasForm.GroundUps = new List<FunctionalArea>();
            }
            if (areasForm.GroundUps == null)
            {
                throw new ArgumentNullException("CommercialAreas");
            }
            // Same name lookup and merge-by-id accumulation as amenities, but against the
            // ground-up lists.
            var parentSpace = areasForm.GroundUps.FirstOrDefault(o => o.Id == space.SpaceAreaId);
            string name = parentSpace != null ? parentSpace.Name : string.Format("{0} {1}", _unknownSpace, space.SpaceAreaId);
            var groundup = blockViewModel.AreasForm.GroundUps.FirstOrDefault(o => o.Id == space.SpaceAreaId);
            if (groundup == null)
            {
                groundup = new FunctionalArea
                {
                    Id = space.SpaceAreaId,
                    Name = name,
                    Area = new Area(decimal.Zero, UnitsEnum.m2)
                };
                blockViewModel.AreasForm.GroundUps.Add(groundup);
            }
            groundup.Area = new Area((decimal)space.Contour.Area() + groundup.Area.GetInUnits(UnitsEnum.m2), UnitsEnum.m2);
            return blockViewModel;
        }

        private static BlockViewModel AddApartmentArea(BlockViewModel blockViewModel, SpaceArea space)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            if (space == null)
            {
                throw new ArgumentNullException("space");
            }
            if (blockViewModel.UnitsForm == null)
            {
                blockViewModel.UnitsForm = new UnitsForm();
            }
            if (blockViewModel.UnitsForm.UnitsByCategory == null)
            {
                blockViewModel.UnitsForm.UnitsByCategory = new List<UnitNumberByCategoryViewModel>();
            }
            // Finds or creates the category entry and then the type entry, so each (UnitCategory,
            // UnitType) pair maps to one UnitDescriptionViewModel.
            var category = blockViewModel.UnitsForm.UnitsByCategory.FirstOrDefault(o => o.Category == space.UnitCategory);
            if (category == null)
            {
                category = new UnitNumberByCategoryViewModel { Category = space.UnitCategory, UnitsByType = new List<UnitDescriptionViewModel>() };
                blockViewModel.UnitsForm.UnitsByCategory.Add(category);
            }
            var type = category.UnitsByType.FirstOrDefault(o => o.Type == space.UnitType);
            if (type == null)
            {
                type = new UnitDescriptionViewModel { Type = space.UnitType, Number = 0 , Area = new Area(decimal.Zero,UnitsEnum.m2)};
                category.UnitsByType.Add(type);
            }
            // Keeps type.Area as the running mean per unit. With two units averaging 50 m2 and a
            // new 80 m2 unit, (80 + 50 × 2) / 3 = 60. This must run before Number is incremented,
            // because it uses the old count as the weight.
            type.Area = new Area(((decimal)space.Contour.Area() + type.Area.GetInUnits(UnitsEnum.m2) * type.Number)/((decimal)type.Number + 1), UnitsEnum.m2);
            type.Number += 1;
            return blockViewModel;
        }

        /// <summary>
        /// Always appends a new Hall entry with the given area and id and never merges.
        /// GenerateBlockViewModel uses this overload for leftover contour area.
        /// </summary>
        private static BlockViewModel AddHallArea(BlockViewModel blockViewModel, Area area, int hallAreaId)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            if (blockViewModel.AreasForm == null)
            {
                blockViewModel.AreasForm = new AreasForm();
            }
            if (blockViewModel.AreasForm.GroundUps == null)
            {
                blockViewModel.AreasForm.GroundUps = new List<FunctionalArea>();
            }
            FunctionalArea Hall = new FunctionalArea
            {
                Id = hallAreaId ,
                Name = _hallName,
                Area = area
            };
            blockViewModel.AreasForm.GroundUps.Add(Hall);
            return blockViewModel;
        }

        /// <summary>
        /// Appends one Hall entry per Hall space, keyed by its SpaceAreaId; unlike amenities,
        /// duplicates are not merged. The Hall name is what GetCirculationGIA matches on.
        /// </summary>
        private static BlockViewModel AddHallArea(BlockViewModel blockViewModel, SpaceArea space)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            if (space == null)
            {
                throw new ArgumentNullException("space");
            }
            if (blockViewModel.AreasForm == null)
            {
                blockViewModel.AreasForm = new AreasForm();
            }
            if (blockViewModel.AreasForm.GroundUps == null)
            {
                blockViewModel.AreasForm.GroundUps = new List<FunctionalArea>();
            }
            FunctionalArea Hall = new FunctionalArea
            {
                Id = space.SpaceAreaId,
                Name = _hallName,
                Area = new Area((decimal)space.Contour.Area(),UnitsEnum.m2)
            };
            blockViewModel.AreasForm.GroundUps.Add(Hall);
            return blockViewModel;
        }
        /// <summary>
        /// Works like the space-based AddHallArea but names the entry Kernel, which
        /// GetCirculationGIA also counts as circulation.
        /// </summary>
        private static BlockViewModel AddKernelArea(BlockViewModel blockViewModel, SpaceArea space)
        {
            if (blockViewModel == null)
            {
                throw new ArgumentNullException("blockViewModel");
            }
            if (space == null)
            {
                throw new ArgumentNullException("space");
            }
            if (blockViewModel.AreasForm == null)
            {
                blockViewModel.AreasForm = new AreasForm();
            }
            if (blockViewModel.AreasForm.GroundUps == null)
            {
                blockViewModel.AreasForm.GroundUps = new List<FunctionalArea>();
            }
            FunctionalArea Kernel = new FunctionalArea
            {
                Id = space.SpaceAreaId,
                Name = _kernelName,
                Area = new Area((decimal)space.Contour.Area(), UnitsEnum.m2)
            };
            blockViewModel.AreasForm.GroundUps.Add(Kernel);
            return blockViewModel;
        }
        #endregion
        #endregion
    }

}
