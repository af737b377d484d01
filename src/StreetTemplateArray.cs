/// <summary>
/// Holds fixed street layouts as static data: each StreetTemplate is built from an array of
/// StreetTemplateItem entries, and each entry pairs an ObstacleType with two integers. The layouts
/// are grouped into public static pools: one empty template, three numbered level pools, an
/// accelerator pool and a general pool. The class has no methods, so choosing a pool or an entry is
/// left to whatever reads these fields. Each field is set once by its static initializer, and none
/// refers to another, so their order does not matter. Across every item the first integer stays
/// within -2..2 and the second within 0..11.
/// </summary>
public class StreetTemplateArray
{
    /// <summary>
    /// A single template built from a zero-length item array, not from null, so it carries no
    /// obstacles and no collectibles at all. It is one shared instance. The field is static and not
    /// readonly, so assigning another template to it changes what every later reader of
    /// StreetTemplateArray.templateNone gets.
    /// </summary>
    public static StreetTemplate templateNone =
            new StreetTemplate(new StreetTemplateItem[]{
            });

    /// <summary>
    /// Ten templates, indices 0..9, using AlternatingEW, PermanentEW, PermanentDoubleEW,
    /// PermanentLeftEW, PermanentRightEW, Long3SW and Long8EW; SlidingEW, RotatingEW and
    /// Accelerator never appear here. Index 2 is index 1 with the first integer of every item
    /// negated. For example, Long3SW at (1,11) becomes (-1,11) and PermanentEW at (-2,5) becomes
    /// (2,5). Index 4 is symmetric on its own, with matching items at -2 and 2. Collectibles run
    /// along one first value with consecutive second values, such as (1,7) down to (1,3) in index
    /// 0. A pair can hold two items, as CollectibleLarge and AlternatingEW both sit at (-2,5) in
    /// index 0.
    /// </summary>
    public static StreetTemplate[] templatesLevel1 = {

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,1,7),
            new StreetTemplateItem(ObstacleType.Collectible,1,6),
            new StreetTemplateItem(ObstacleType.Collectible,1,5),
            new StreetTemplateItem(ObstacleType.Collectible,1,4),
            new StreetTemplateItem(ObstacleType.Collectible,1,3),

            new StreetTemplateItem(ObstacleType.Collectible,-2,4),
            new StreetTemplateItem(ObstacleType.Collectible,-2,6),

            new StreetTemplateItem(ObstacleType.CollectibleLarge,-2,5),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-1,3),

            new StreetTemplateItem(ObstacleType.AlternatingEW,-2,5),
            new StreetTemplateItem(ObstacleType.AlternatingEW,2,5)
    }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,-1,10),
            new StreetTemplateItem(ObstacleType.Collectible,-1,9),

            new StreetTemplateItem(ObstacleType.Collectible,0,7),
            new StreetTemplateItem(ObstacleType.Collectible,0,6),

            new StreetTemplateItem(ObstacleType.Collectible,1,4),
            new StreetTemplateItem(ObstacleType.Collectible,1,3),

            new StreetTemplateItem(ObstacleType.CollectibleLarge,2,10),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,8),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,9),

            new StreetTemplateItem(ObstacleType.AlternatingEW,2,11),
            new StreetTemplateItem(ObstacleType.PermanentEW,-2,5),
            new StreetTemplateItem(ObstacleType.Long3SW,1,11)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,1,10),
            new StreetTemplateItem(ObstacleType.Collectible,1,9),

            new StreetTemplateItem(ObstacleType.Collectible,0,7),
            new StreetTemplateItem(ObstacleType.Collectible,0,6),

            new StreetTemplateItem(ObstacleType.Collectible,-1,4),
            new StreetTemplateItem(ObstacleType.Collectible,-1,3),

            new StreetTemplateItem(ObstacleType.CollectibleLarge,-2,10),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,8),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,9),

            new StreetTemplateItem(ObstacleType.AlternatingEW,-2, 11),
            new StreetTemplateItem(ObstacleType.PermanentEW,2,5),
            new StreetTemplateItem(ObstacleType.Long3SW,-1,11)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,-1,9),
            new StreetTemplateItem(ObstacleType.Collectible,-1,8),
            new StreetTemplateItem(ObstacleType.Collectible,0,7),
            new StreetTemplateItem(ObstacleType.Collectible,0,6),
            new StreetTemplateItem(ObstacleType.Collectible,1,5),
            new StreetTemplateItem(ObstacleType.Collectible,1,4),
            new StreetTemplateItem(ObstacleType.Collectible,2,3),
            new StreetTemplateItem(ObstacleType.Collectible,2,2),

            new StreetTemplateItem(ObstacleType.CollectibleLarge,1,9),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,-1,5),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,1,11),

            new StreetTemplateItem(ObstacleType.PermanentDoubleEW,-1,5),
            new StreetTemplateItem(ObstacleType.PermanentEW,1,11)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,-1,10),
            new StreetTemplateItem(ObstacleType.Collectible,-1,9),
            new StreetTemplateItem(ObstacleType.Collectible,1,10),
            new StreetTemplateItem(ObstacleType.Collectible,1,9),
            new StreetTemplateItem(ObstacleType.Collectible,-1,6),
            new StreetTemplateItem(ObstacleType.Collectible,-1,5),
            new StreetTemplateItem(ObstacleType.Collectible,1,6),
            new StreetTemplateItem(ObstacleType.Collectible,1,5),
            new StreetTemplateItem(ObstacleType.Collectible,0,4),
            new StreetTemplateItem(ObstacleType.Collectible,0,3),

            new StreetTemplateItem(ObstacleType.CollectibleLarge,-2,5),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,2,5),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,4),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,4),

            new StreetTemplateItem(ObstacleType.PermanentEW,-2,5),
            new StreetTemplateItem(ObstacleType.PermanentEW,2,5),

            new StreetTemplateItem(ObstacleType.Long3SW,0,11)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,-2,11),
            new StreetTemplateItem(ObstacleType.Collectible,-2,9),
            new StreetTemplateItem(ObstacleType.Collectible,-2,7),
            new StreetTemplateItem(ObstacleType.Collectible,2,11),
            new StreetTemplateItem(ObstacleType.Collectible,2,10),
            new StreetTemplateItem(ObstacleType.Collectible,2,9),
            new StreetTemplateItem(ObstacleType.Collectible,2,8),
            new StreetTemplateItem(ObstacleType.Collectible,2,7),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,0,9),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,2,4),
            new StreetTemplateItem(ObstacleType.PermanentEW,2,4),
            new StreetTemplateItem(ObstacleType.Long3SW,-1,11),
            new StreetTemplateItem(ObstacleType.Long3SW,1,11)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,-2,11),
            new StreetTemplateItem(ObstacleType.Collectible,-2,10),
            new StreetTemplateItem(ObstacleType.Collectible,-1,9),
            new StreetTemplateItem(ObstacleType.Collectible,-1,8),
            new StreetTemplateItem(ObstacleType.Collectible,2,9),
            new StreetTemplateItem(ObstacleType.Collectible,2,8),
            new StreetTemplateItem(ObstacleType.Collectible,2,7),
            new StreetTemplateItem(ObstacleType.Collectible,2,6),

            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-1,3),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,0,5),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,0,7),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,-1,5),

            new StreetTemplateItem(ObstacleType.Long8EW,0,11),
            new StreetTemplateItem(ObstacleType.PermanentRightEW,0,7),
            new StreetTemplateItem(ObstacleType.PermanentLeftEW,-1,5)
        }),
        
        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,1,10),
            new StreetTemplateItem(ObstacleType.Collectible,1,9),
            new StreetTemplateItem(ObstacleType.Collectible,0,8),
            new StreetTemplateItem(ObstacleType.Collectible,0,7),

            new StreetTemplateItem(ObstacleType.Collectible,0,5),
            new StreetTemplateItem(ObstacleType.Collectible,0,4),
            new StreetTemplateItem(ObstacleType.Collectible,1,2),
            new StreetTemplateItem(ObstacleType.Collectible,1,1),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,0,11),
            new StreetTemplateItem(ObstacleType.AlternatingEW,0,11)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,0,10),
            new StreetTemplateItem(ObstacleType.Collectible,0,9),
            new StreetTemplateItem(ObstacleType.Collectible,-1,8),
            new StreetTemplateItem(ObstacleType.Collectible,-1,7),

            new StreetTemplateItem(ObstacleType.Collectible,-1,4),
            new StreetTemplateItem(ObstacleType.Collectible,-1,3),
            new StreetTemplateItem(ObstacleType.Collectible,0,2),
            new StreetTemplateItem(ObstacleType.Collectible,0,1),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,8),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,2,11),
            new StreetTemplateItem(ObstacleType.PermanentDoubleEW,2,11)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,0,10),
            new StreetTemplateItem(ObstacleType.Collectible,0,9),
            new StreetTemplateItem(ObstacleType.Collectible,1,8),
            new StreetTemplateItem(ObstacleType.Collectible,1,7),

            new StreetTemplateItem(ObstacleType.Collectible,1,4),
            new StreetTemplateItem(ObstacleType.Collectible,1,3),
            new StreetTemplateItem(ObstacleType.Collectible,0,2),
            new StreetTemplateItem(ObstacleType.Collectible,0,1),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,8),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,-2,11),
            new StreetTemplateItem(ObstacleType.PermanentDoubleEW,-1,11)
        })
    };

    /// <summary>
    /// Seven templates, indices 0..6. The comma after the last one is allowed by C# and adds no
    /// entry. SlidingEW appears from index 2 onward. Indices 0 and 1 are symmetric about first
    /// value 0, each with PermanentEW at second value 11 sharing pairs with CollectibleLarge.
    /// Indices 2 and 3 are each other's negation, as are 5 and 6. For example, Long3SW at (-1,11)
    /// in index 2 is at (1,11) in index 3, and the runs at (1,3..4) and (2,0..1) move to -1 and -2.
    /// Index 4 rings CollectibleLargeRandom at (0,8) with collectibles at (0,10), (±1,9), (±2,8),
    /// (±2,7), (±1,6) and (0,7), between SlidingEW at (0,11) and (0,5).
    /// </summary>
    public static StreetTemplate[] templatesLevel2 =
    {
        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.PermanentEW,-1,11),
            new StreetTemplateItem(ObstacleType.PermanentEW,1,11),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,-1,11),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,1,11),

            new StreetTemplateItem(ObstacleType.Collectible,0,4),
            new StreetTemplateItem(ObstacleType.Collectible,0,3),

            new StreetTemplateItem(ObstacleType.Collectible,0,2),
            new StreetTemplateItem(ObstacleType.Collectible,-1,7),
            new StreetTemplateItem(ObstacleType.Collectible,-1,8),
            new StreetTemplateItem(ObstacleType.Collectible,-1,9),

            new StreetTemplateItem(ObstacleType.Collectible,1,7),
            new StreetTemplateItem(ObstacleType.Collectible,1,8),
            new StreetTemplateItem(ObstacleType.Collectible,1,9)

        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.PermanentEW,-2,11),
            new StreetTemplateItem(ObstacleType.PermanentEW,0,11),
            new StreetTemplateItem(ObstacleType.PermanentEW,2,11),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,-2,11),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,2,11),

            new StreetTemplateItem(ObstacleType.Collectible,0,4),
            new StreetTemplateItem(ObstacleType.Collectible,0,3),

            new StreetTemplateItem(ObstacleType.Collectible,0,2),
            new StreetTemplateItem(ObstacleType.Collectible,-1,5),
            new StreetTemplateItem(ObstacleType.Collectible,-1,6),
            new StreetTemplateItem(ObstacleType.Collectible,-1,7),

            new StreetTemplateItem(ObstacleType.Collectible,1,5),
            new StreetTemplateItem(ObstacleType.Collectible,1,6),
            new StreetTemplateItem(ObstacleType.Collectible,1,7)

        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,0,6),
            new StreetTemplateItem(ObstacleType.Collectible,0,7),

            new StreetTemplateItem(ObstacleType.Collectible,1,4),
            new StreetTemplateItem(ObstacleType.Collectible,1,3),

            new StreetTemplateItem(ObstacleType.Collectible,2,0),
            new StreetTemplateItem(ObstacleType.Collectible,2,1),

            new StreetTemplateItem(ObstacleType.CollectibleLarge,2,11),
            new StreetTemplateItem(ObstacleType.AlternatingEW,2,11),

            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,10),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,9),
            
            new StreetTemplateItem(ObstacleType.SlidingEW,0,5),
            new StreetTemplateItem(ObstacleType.Long3SW,-1,11)

        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,0,6),
            new StreetTemplateItem(ObstacleType.Collectible,0,7),

            new StreetTemplateItem(ObstacleType.Collectible,-1,4),
            new StreetTemplateItem(ObstacleType.Collectible,-1,3),

            new StreetTemplateItem(ObstacleType.Collectible,-2,0),
            new StreetTemplateItem(ObstacleType.Collectible,-2,1),

            new StreetTemplateItem(ObstacleType.CollectibleLarge,-2,11),
            new StreetTemplateItem(ObstacleType.AlternatingEW,-2,11),

            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,10),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,9),
            
            new StreetTemplateItem(ObstacleType.SlidingEW,0,5),
            new StreetTemplateItem(ObstacleType.Long3SW,1,11)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,0,10),

            new StreetTemplateItem(ObstacleType.Collectible,-1,9),
            new StreetTemplateItem(ObstacleType.Collectible,1,9),

            new StreetTemplateItem(ObstacleType.Collectible,-2,8),
            new StreetTemplateItem(ObstacleType.Collectible,2,8),

            new StreetTemplateItem(ObstacleType.Collectible,-2,7),
            new StreetTemplateItem(ObstacleType.Collectible,2,7),

            new StreetTemplateItem(ObstacleType.Collectible,-1,6),
            new StreetTemplateItem(ObstacleType.Collectible,1,6),

            new StreetTemplateItem(ObstacleType.Collectible,0,7),

            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,0,8),

            new StreetTemplateItem(ObstacleType.SlidingEW,0,11),
            new StreetTemplateItem(ObstacleType.SlidingEW,0,5)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,1,9),

            new StreetTemplateItem(ObstacleType.Collectible,1,8),
            new StreetTemplateItem(ObstacleType.Collectible,1,7),

            new StreetTemplateItem(ObstacleType.Collectible,-1,4),
            new StreetTemplateItem(ObstacleType.Collectible,-1,3),

            new StreetTemplateItem(ObstacleType.Collectible,-1,2),
            new StreetTemplateItem(ObstacleType.Collectible,0,0),
            new StreetTemplateItem(ObstacleType.Collectible,0,1),

            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,9),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,8),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,4),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,3),

            new StreetTemplateItem(ObstacleType.SlidingEW,0,11),
            new StreetTemplateItem(ObstacleType.Long3SW,-1,10)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Collectible,-1,9),

            new StreetTemplateItem(ObstacleType.Collectible,-1,8),
            new StreetTemplateItem(ObstacleType.Collectible,-1,7),

            new StreetTemplateItem(ObstacleType.Collectible,1,4),
            new StreetTemplateItem(ObstacleType.Collectible,1,3),

            new StreetTemplateItem(ObstacleType.Collectible,1,2),
            new StreetTemplateItem(ObstacleType.Collectible,0,0),
            new StreetTemplateItem(ObstacleType.Collectible,0,1),

            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,9),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,8),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,4),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,3),

            new StreetTemplateItem(ObstacleType.SlidingEW,0,11),
            new StreetTemplateItem(ObstacleType.Long3SW,1,10)
        }),
    };

    /// <summary>
    /// Three templates of twelve items each: one RotatingEW at second value 4 and eleven plain
    /// Collectibles, with no other types. Collectibles sit at second values 2, 3, 5 and 6 in the
    /// columns one step to either side of the RotatingEW's first value, never at 4. A run at 7, 8
    /// and 9 sits in the RotatingEW's own column. Index 1 is index 0 negated. Index 2 is index 0
    /// shifted by +1 in the first integer. Traced: RotatingEW (-1,4) becomes (0,4), the column at
    /// -2 becomes -1, the column at 0 becomes 1, and the run (-1,7..9) becomes (0,7..9).
    /// </summary>
    public static StreetTemplate[] templatesLevel3 =
    {
        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.RotatingEW,-1,4),
            new StreetTemplateItem(ObstacleType.Collectible,0,3),
            new StreetTemplateItem(ObstacleType.Collectible,0,2),

            new StreetTemplateItem(ObstacleType.Collectible,0,5),
            new StreetTemplateItem(ObstacleType.Collectible,0,6),

            new StreetTemplateItem(ObstacleType.Collectible,-2,3),
            new StreetTemplateItem(ObstacleType.Collectible,-2,2),

            new StreetTemplateItem(ObstacleType.Collectible,-2,5),
            new StreetTemplateItem(ObstacleType.Collectible,-2,6),

            new StreetTemplateItem(ObstacleType.Collectible,-1,7),
            new StreetTemplateItem(ObstacleType.Collectible,-1,8),
            new StreetTemplateItem(ObstacleType.Collectible,-1,9)

        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.RotatingEW,1,4),
            new StreetTemplateItem(ObstacleType.Collectible,0,3),
            new StreetTemplateItem(ObstacleType.Collectible,0,2),

            new StreetTemplateItem(ObstacleType.Collectible,0,5),
            new StreetTemplateItem(ObstacleType.Collectible,0,6),

            new StreetTemplateItem(ObstacleType.Collectible,2,3),
            new StreetTemplateItem(ObstacleType.Collectible,2,2),

            new StreetTemplateItem(ObstacleType.Collectible,2,5),
            new StreetTemplateItem(ObstacleType.Collectible,2,6),

            new StreetTemplateItem(ObstacleType.Collectible,1,7),
            new StreetTemplateItem(ObstacleType.Collectible,1,8),
            new StreetTemplateItem(ObstacleType.Collectible,1,9)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.RotatingEW,0,4),
            new StreetTemplateItem(ObstacleType.Collectible,-1,3),
            new StreetTemplateItem(ObstacleType.Collectible,-1,2),

            new StreetTemplateItem(ObstacleType.Collectible,-1,5),
            new StreetTemplateItem(ObstacleType.Collectible,-1,6),

            new StreetTemplateItem(ObstacleType.Collectible,1,3),
            new StreetTemplateItem(ObstacleType.Collectible,1,2),

            new StreetTemplateItem(ObstacleType.Collectible,1,5),
            new StreetTemplateItem(ObstacleType.Collectible,1,6),

            new StreetTemplateItem(ObstacleType.Collectible,0,7),
            new StreetTemplateItem(ObstacleType.Collectible,0,8),
            new StreetTemplateItem(ObstacleType.Collectible,0,9)
        })
    };

    /// <summary>
    /// Six templates, each with at least one Accelerator item. Every Accelerator sits at second
    /// value 11, and that type appears in no other pool. Each template also holds
    /// CollectibleLargeRandom items, all at second values 1 to 3 except the pair at (0,11) and
    /// (0,10) in index 0. In index 0, three items share (0,11): Accelerator, Long8EW and
    /// CollectibleLargeRandom. Indices 1 and 2 share the same collectibles, runs at odd values 11,
    /// 9, 7, 5 and 3 in columns -1 and 1. Index 2 drops the Accelerators at -2 and 2 and adds
    /// Long10SW at (0,11). Index 3 moves those runs to columns -2 and 2.
    /// </summary>
    public static StreetTemplate[] accelerators =
    {
        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Accelerator,0,11),
            new StreetTemplateItem(ObstacleType.Long8EW,0,11),
            new StreetTemplateItem(ObstacleType.Long8EW,1,11),

            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,0 ,11),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,0,10),

            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,1),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,1)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Accelerator,-2,11),
            new StreetTemplateItem(ObstacleType.Accelerator,-1,11),
            new StreetTemplateItem(ObstacleType.Accelerator,1,11),
            new StreetTemplateItem(ObstacleType.Accelerator,2,11),

            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,2),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,3),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,2),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,3),

            new StreetTemplateItem(ObstacleType.Collectible,-1,11),
            new StreetTemplateItem(ObstacleType.Collectible,-1,9),
            new StreetTemplateItem(ObstacleType.Collectible,-1,7),
            new StreetTemplateItem(ObstacleType.Collectible,-1,5),
            new StreetTemplateItem(ObstacleType.Collectible,-1,3),
            new StreetTemplateItem(ObstacleType.Collectible,1,11),
            new StreetTemplateItem(ObstacleType.Collectible,1,9),
            new StreetTemplateItem(ObstacleType.Collectible,1,7),
            new StreetTemplateItem(ObstacleType.Collectible,1,5),
            new StreetTemplateItem(ObstacleType.Collectible,1,3)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Accelerator,-1,11),
            new StreetTemplateItem(ObstacleType.Accelerator,1,11),
            new StreetTemplateItem(ObstacleType.Long10SW,0,11),

            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,2),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,3),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,2),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,3),

            new StreetTemplateItem(ObstacleType.Collectible,-1,11),
            new StreetTemplateItem(ObstacleType.Collectible,-1,9),
            new StreetTemplateItem(ObstacleType.Collectible,-1,7),
            new StreetTemplateItem(ObstacleType.Collectible,-1,5),
            new StreetTemplateItem(ObstacleType.Collectible,-1,3),
            new StreetTemplateItem(ObstacleType.Collectible,1,11),
            new StreetTemplateItem(ObstacleType.Collectible,1,9),
            new StreetTemplateItem(ObstacleType.Collectible,1,7),
            new StreetTemplateItem(ObstacleType.Collectible,1,5),
            new StreetTemplateItem(ObstacleType.Collectible,1,3)

        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Accelerator,-2,11),
            new StreetTemplateItem(ObstacleType.Accelerator,2,11),
            new StreetTemplateItem(ObstacleType.Long8EW,-1,11),
            new StreetTemplateItem(ObstacleType.Long8EW,2,11),

            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,2),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,0,2),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,0,3),            
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,2),

            new StreetTemplateItem(ObstacleType.Collectible,-2,11),
            new StreetTemplateItem(ObstacleType.Collectible,-2,9),
            new StreetTemplateItem(ObstacleType.Collectible,-2,7),
            new StreetTemplateItem(ObstacleType.Collectible,-2,5),
            new StreetTemplateItem(ObstacleType.Collectible,-2,3),
            new StreetTemplateItem(ObstacleType.Collectible,2,11),
            new StreetTemplateItem(ObstacleType.Collectible,2,9),
            new StreetTemplateItem(ObstacleType.Collectible,2,7),
            new StreetTemplateItem(ObstacleType.Collectible,2,5),
            new StreetTemplateItem(ObstacleType.Collectible,2,3)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Accelerator,0,11),
            new StreetTemplateItem(ObstacleType.Accelerator,-2,11),
            new StreetTemplateItem(ObstacleType.Accelerator,2,11),
            new StreetTemplateItem(ObstacleType.Long10SW,-1,11),
            new StreetTemplateItem(ObstacleType.Long10SW,1,11),

            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,1),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,0,1),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,1)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.Accelerator,0,11),
            new StreetTemplateItem(ObstacleType.Accelerator,-2,11),
            new StreetTemplateItem(ObstacleType.Accelerator,2,11),

            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,-2,1),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,0,1),
            new StreetTemplateItem(ObstacleType.CollectibleLargeRandom,2,1)
        })
    };

    /// <summary>
    /// A general pool of two short templates, with no plain Collectible in either. Index 0 places
    /// AlternatingEW at (-1,7), (1,7) and (0,1), with CollectibleLarge sharing (-1,7) and (0,1) but
    /// not (1,7). Index 1 holds only a SlidingEW at (0,7) and a RotatingEW at (0,1), both on first
    /// value 0. These are the same two second values used in index 0. Unlike the level pools, the
    /// field name carries no level number.
    /// </summary>
    public static StreetTemplate[] templates =
    {
        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.AlternatingEW,-1,7),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,-1,7),
            new StreetTemplateItem(ObstacleType.AlternatingEW,1,7),
            new StreetTemplateItem(ObstacleType.AlternatingEW,0,1),
            new StreetTemplateItem(ObstacleType.CollectibleLarge,0,1)
        }),

        new StreetTemplate(new StreetTemplateItem[]{
            new StreetTemplateItem(ObstacleType.SlidingEW,0,7),
            new StreetTemplateItem(ObstacleType.RotatingEW,0,1)
        })
    };
}
