/// <summary>
/// Word pools for biome names, one array per archetype, drawn at random by Biome.NameBiome. The
/// hills pool is empty; hills biomes are named "Wilderness".
/// </summary>
public static class BiomeNames
{
    public static string[] woodlandNames = { "Forest", "Woods", "Woodlands", "Rainforest", "Jungle"};
    public static string[] flatlandNames = { "Meadow", "Heath", "Plains", "Shrubland", "Grassland", "Sward"};
    public static string[] marshNames = { "Swamp", "Bog", "Marsh", "Wetlands", "Moor"};
    public static string[] hillsNames = {};
    public static string[] desertNames = { "Desert", "Wasteland", "Wastes", "Desolation", "Badlands"};
    public static string[] waterNames = { "Lake", "Sea", "Sound", "Lagoon"};
}
