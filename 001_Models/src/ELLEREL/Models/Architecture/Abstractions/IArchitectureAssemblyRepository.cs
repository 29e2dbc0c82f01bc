/*
 * Repository lookups for ArchitectureAssembly records: all of them, one by identity string, by
 * internal, external or slab group, or the defaults.
 */
using System.Collections.Generic;

namespace Models.Architecture.Abstractions
{
	public interface IArchitectureAssemblyRepository
	{
		List<ArchitectureAssembly> GetAll();
		ArchitectureAssembly Get(string identity);
		List<ArchitectureAssembly> GetAllExternalAssembly();
		List<ArchitectureAssembly> GetAllInternalAssembly();
		List<ArchitectureAssembly> GetAllSlabAssembly();
		ArchitectureAssembly GetParapetAssembly(string externalIdentity);
		ArchitectureAssembly GetExternalStructureAssembly(string externalIdentity);
		/// <summary>
		/// Takes string values keyed by AssemblyType and returns ArchitectureAssembly values keyed
		/// by AssemblyType.
		/// </summary>
		Dictionary<AssemblyType, ArchitectureAssembly> GetAssemblyPack(Dictionary<AssemblyType, string> pack);
		List<ArchitectureAssembly> GetAllDefaultAssembly();
	}
}
