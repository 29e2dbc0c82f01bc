/*
 * Turns generated floor layouts into block view models. The building-level overload walks each
 * generated building in a BuildingViewModel. Where a building has layouts, it calls the
 * block-level overload, passing the building's list index as the block id and the shared request
 * as the template. The block-level overload copies identity and heights from the request, folds
 * every layout in through BlockViewModelExtension, and then recalculates the circulation percent.
 */
using Models.Feasibility.Extensions;
using Models.Feasibility.ViewModels;
using System;
using System.Collections.Generic;

namespace Models.Feasibility
{
    /// <summary>
    /// Extension of BlockLayoutsModel
    /// </summary>
    public static class BlockLayoutsModelExtension
    {
        /// <summary>
        /// Generate block view model from block's layouts
        /// </summary>
        /// <param name="blockLayoutsModel">Layouts of the block</param>
        /// <param name="id">Id of the generated block</param>
        /// <param name="requestBlockViewModel">Requested block</param>
        /// <returns></returns>
        public static BlockViewModel GenerateBlockViewModel(this BlockLayoutsModel blockLayoutsModel, int id, BlockViewModel requestBlockViewModel)
        {
            // A null model or null layout list fails fast with ArgumentNullException before
            // anything is built.
            if (blockLayoutsModel == null)
                throw new ArgumentNullException(nameof(blockLayoutsModel));

            if (blockLayoutsModel.Layouts == null)
                throw new ArgumentNullException("Layouts");

            // Heights are rebuilt as new Length objects from the request's value and units, so the
            // result does not share them with the request. StoriesNumber is the layout count, e.g.
            // 12 layouts give 12 stories.
            var blockViewModel = new BlockViewModel()
            {
                Id = id,
                Name = requestBlockViewModel.Name,
                Description = requestBlockViewModel.Description,
                BlockForm = new BlockForm()
                {
                    FloorToCeilingHeight = new Length(requestBlockViewModel.BlockForm.FloorToCeilingHeight.Value, requestBlockViewModel.BlockForm.FloorToCeilingHeight.Units),
                    FloorToFloorHeight = new Length(requestBlockViewModel.BlockForm.FloorToFloorHeight.Value, requestBlockViewModel.BlockForm.FloorToFloorHeight.Units),
                    StoriesNumber = blockLayoutsModel.Layouts.Count
                }
            };

            // A commercial section is created only when the request has one. It starts with an
            // empty area list and the request's efficiency, which the layout calls below can then
            // use.
            if (requestBlockViewModel.AreasForm != null && requestBlockViewModel.AreasForm.CommercialAreas != null)
            {
                blockViewModel.AreasForm = new AreasForm()
                {
                    CommercialAreas = new CommercialAreas()
                    {
                        Areas = new List<CommercialArea>(),
                        Efficiency = requestBlockViewModel.AreasForm.CommercialAreas.Efficiency
                    }
                };
            }

            // Each call receives the model returned by the previous one, and the result is
            // reassigned, so layouts are applied one after another in list order.
            foreach (Layout layout in blockLayoutsModel.Layouts)
                blockViewModel = BlockViewModelExtension.GenerateBlockViewModel(blockViewModel, layout, requestBlockViewModel);

            // Circulation percent is updated once, after every layout has been added.
            BlockViewModelExtension.UpdateCirculationAreaPercent(blockViewModel);
            return blockViewModel;
        }

        /// <summary>
        /// Generate block view models for all generated buildings
        /// </summary>
        /// <param name="buildingViewModel">Building with generated layouts</param>
        /// <returns></returns>
        public static BuildingViewModel GenerateBlockViewModel(this BuildingViewModel buildingViewModel)
        {
            if (buildingViewModel != null && buildingViewModel.Response != null)
            {
                // A null building or null Response skips the loop. The loop index becomes the
                // block id, e.g. the third generated building gets id 2. Buildings without
                // ModelLayouts keep their current ModelData.
                for (int index = 0; index < buildingViewModel.Response.Count; index++)
                {
                    GeneratedBuilding generatedBuilding = buildingViewModel.Response[index];
                    if (generatedBuilding.ModelLayouts != null)
                        generatedBuilding.ModelData = GenerateBlockViewModel(generatedBuilding.ModelLayouts, index, buildingViewModel.Request);
                }
            }

            // The same instance is returned, with its buildings updated in place.
            return buildingViewModel;
        }
    }
}
