// Stand-ins for third-party namespaces that some scripts name in a using line and whose types they
// do not use: the character controller asset and the terrain-to-mesh shader asset.
namespace MalbersAnimations.Controller { }

namespace VacuumShaders.TerrainToMesh { }
