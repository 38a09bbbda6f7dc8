/*
 * Declares a fixed set of string constants that other code reads by name: one group name in
 * BundleName and many entry keys, each with a value spelled exactly like its own identifier. There
 * are no methods, fields with state or constructors, so callers have no order of calls to follow
 * and only read values. Because every member is const, the C# compiler copies each value into
 * every place that uses it. A changed value therefore reaches code in another assembly only after
 * that assembly is rebuilt too.
 */
namespace SeldeRen
{
    /// <summary>
    /// Const members belong to the type, so C# only lets callers reach them as Block_fbxs.Name and
    /// never through an instance, even though the class itself can still be instantiated.
    /// </summary>
    public class Block_fbxs
    {
        /// <summary>
        /// BundleName is the one member whose value does not repeat its identifier; Block_materials
        /// declares a constant of the same name with a different value, so the class qualifier
        /// decides which group name a caller gets.
        /// </summary>
        public const string BundleName = "BLOCK_FBXS";

        /// <summary>
        /// From here on each value equals its identifier, so nameof(Block_fbxs.DIBAN) yields the
        /// same string as Block_fbxs.DIBAN; renaming an identifier alone breaks that match, while
        /// editing a value changes the key every caller passes.
        /// </summary>
        public const string DIBAN = "DIBAN";

        public const string DORAEMON_ASM = "DORAEMON_ASM";

        public const string PAIBLOCK_FEAT_FLAG = "PAIBLOCK_FEAT_FLAG";

        public const string PAIBLOCK_FEAT_SIGNBOARD = "PAIBLOCK_FEAT_SIGNBOARD";

        /// <summary>
        /// Constants ending in _TEX each have a partner here without that suffix, so appending
        /// "_TEX" to a base value gives the matching constant, for example PAIBLOCK_FEAT_SIGNBOARD
        /// plus "_TEX" equals PAIBLOCK_FEAT_SIGNBOARD_TEX; the two are separate keys and neither
        /// stands in for the other.
        /// </summary>
        public const string PAIBLOCK_FEAT_SIGNBOARD_TEX = "PAIBLOCK_FEAT_SIGNBOARD_TEX";
 
        /// <summary>
        /// Values are kept character for character as written, and the prefixes PAIBLOCK_,
        /// PAIBLOCKS_, PAIBLOKS_, PB_ and PBS_ are all distinct, so code that groups keys by prefix
        /// must list each of them separately.
        /// </summary>
        public const string PAIBLOCKS_AIXS_OF_ROTATION = "PAIBLOCKS_AIXS_OF_ROTATION";

        public const string PAIBLOCKS_COCKPIT_SOFT_C = "PAIBLOCKS_COCKPIT_SOFT_C";

        public const string PAIBLOCKS_GEARBOX_002 = "PAIBLOCKS_GEARBOX_002";
        public const string PAIBLOCKS_GEARBOX_2X4 = "PAIBLOCKS_GEARBOX_2X4";

        public const string PAIBLOCKS_ID_WHEEL_ASM01 = "PAIBLOCKS_ID_WHEEL_ASM01";

        public const string PAIBLOCKS_ID_WHEEL_ASM02 = "PAIBLOCKS_ID_WHEEL_ASM02";

        public const string PAIBLOCKS_IP_BOBO_ASM_DM_BUBU = "PAIBLOCKS_IP_BOBO_ASM_DM_BUBU";
        
        public const string PAIBLOCKS_IP_BOBO_ASM_DM_KEKE = "PAIBLOCKS_IP_BOBO_ASM_DM_KEKE";
             
        public const string PAIBLOCKS_IP_BOBO_ASM_DM_LULU = "PAIBLOCKS_IP_BOBO_ASM_DM_LULU";       
             
        public const string PAIBLOCKS_LIGHT2_ASM = "PAIBLOCKS_LIGHT2_ASM";

        public const string PAIBLOCKS_WHEEL_MASTER_B = "PAIBLOCKS_WHEEL_MASTER_B";

        /// <summary>
        /// PAIBLOCKS_WHEEL_TIRE is a leading part of PAIBLOCKS_WHEEL_TIRE_60, so a StartsWith test
        /// with the shorter value matches both keys, while an equality test matches only one.
        /// </summary>
        public const string PAIBLOCKS_WHEEL_TIRE = "PAIBLOCKS_WHEEL_TIRE";

        public const string PAIBLOCKS_WHEEL_TIRE_60 = "PAIBLOCKS_WHEEL_TIRE_60";

        public const string PAIBLOKS_BASE_400X400 = "PAIBLOKS_BASE_400X400";

        public const string PAIBLOKS_DRIVE_BOX_ASM = "PAIBLOKS_DRIVE_BOX_ASM";

        public const string PAIBLOKS_MINI_DRIVEBOX_2X4X40_ASM = "PAIBLOKS_MINI_DRIVEBOX_2X4X40_ASM";

        public const string PAIBLOKS_MINI_DRIVEBOX_2X4X40_ASM_TEX = "PAIBLOKS_MINI_DRIVEBOX_2X4X40_ASM_TEX";

        public const string PAIBLOKS_WHEEL_52_02 = "PAIBLOKS_WHEEL_52_02";

        public const string PAIBLOKS_WHEEL_58_02 = "PAIBLOKS_WHEEL_58_02";     

        public const string PB_BLOCK_BOTS_ID_ASM = "PB_BLOCK_BOTS_ID_ASM";
        
        public const string PB_BLOCK_BOTS_ROTATION_WHEEL_ASM = "PB_BLOCK_BOTS_ROTATION_WHEEL_ASM";
                
        public const string PB_BLOCK_BOTS_ULTRASONIC_ASM = "PB_BLOCK_BOTS_ULTRASONIC_ASM";
                            
        public const string PB_BLOCK_BOTS_WHEEL_ASM = "PB_BLOCK_BOTS_WHEEL_ASM";  

        public const string PB_FEAT_PART_HAT_2X2X20 = "PB_FEAT_PART_HAT_2X2X20";

        public const string PB_FEAT_PART_PAW_1X2X40 = "PB_FEAT_PART_PAW_1X2X40";

        public const string PB_FEAT_PRT_BAR_1X4X10 = "PB_FEAT_PRT_BAR_1X4X10";

        public const string PB_FEAT_PRT_CIRCULAR_REFLECTOR = "PB_FEAT_PRT_CIRCULAR_REFLECTOR";

        public const string PB_FEAT_PRT_DOOR_LEFT = "PB_FEAT_PRT_DOOR_LEFT"; 

        public const string PB_FEAT_PRT_DOOR_RIGHT = "PB_FEAT_PRT_DOOR_RIGHT";

        public const string PB_FEAT_PRT_FAN = "PB_FEAT_PRT_FAN";

        public const string PB_FEAT_PRT_FENDER_BIG_2X2X10 = "PB_FEAT_PRT_FENDER_BIG_2X2X10";

    
        public const string PB_FEAT_PRT_FENDER_SMALL_2X2X10 = "PB_FEAT_PRT_FENDER_SMALL_2X2X10";


        public const string PB_FEAT_PRT_HOOKB_1X2X10 = "PB_FEAT_PRT_HOOKB_1X2X10";

    
        public const string PB_FEAT_PRT_LADDER_1X2X20 = "PB_FEAT_PRT_LADDER_1X2X20";


        public const string PB_FEAT_PRT_LIGHT_B = "PB_FEAT_PRT_LIGHT_B";


        public const string PB_FEAT_PRT_MIRROR_1X1X10 = "PB_FEAT_PRT_MIRROR_1X1X10";


        public const string PB_FEAT_PRT_MIRROR_1X1X10_B = "PB_FEAT_PRT_MIRROR_1X1X10_B";


        public const string PB_FEAT_PRT_PIPE_1X1X15_B = "PB_FEAT_PRT_PIPE_1X1X15_B";


        public const string PB_FEAT_PRT_PROPELLER = "PB_FEAT_PRT_PROPELLER";


        public const string PB_FEAT_PRT_ROAD_CONE_2X2X20 = "PB_FEAT_PRT_ROAD_CONE_2X2X20";

        public const string PB_MOTOR_360_CENTER_ASM = "PB_MOTOR_360_CENTER_ASM";

        public const string PB_REMOTECONTROL_ALL_ASM = "PB_REMOTECONTROL_ALL_ASM";

        public const string PB_UNI_PAR_FEAT_AXISM_2X4X20 = "PB_UNI_PAR_FEAT_AXISM_2X4X20";

        public const string PB_UNI_PAR_FEAT_AXISM_2X4X20_TEX = "PB_UNI_PAR_FEAT_AXISM_2X4X20_TEX";

        public const string PB_UNI_PRT_END_CAPSULE_1X1X20 = "PB_UNI_PRT_END_CAPSULE_1X1X20";

        public const string PB_UNI_PRT_END_CAPSULE_1X2X10 = "PB_UNI_PRT_END_CAPSULE_1X2X10";

        public const string PB_UNI_PRT_END_CAPSULE_2X2X10 = "PB_UNI_PRT_END_CAPSULE_2X2X10";

        public const string PB_UNI_PRT_END_FLAT_1X1X10 = "PB_UNI_PRT_END_FLAT_1X1X10";

        public const string PB_UNI_PRT_END_FLAT_1X2X10 = "PB_UNI_PRT_END_FLAT_1X2X10";

        public const string PB_UNI_PRT_FEAT_ARC_1X2X10 = "PB_UNI_PRT_FEAT_ARC_1X2X10";

        public const string PB_UNI_PRT_FEAT_ARC_1X4X10 = "PB_UNI_PRT_FEAT_ARC_1X4X10";

        public const string PB_UNI_PRT_FEAT_ARC_1X4X10_TEX = "PB_UNI_PRT_FEAT_ARC_1X4X10_TEX";

        public const string PB_UNI_PRT_FEAT_ARC_1X4X20 = "PB_UNI_PRT_FEAT_ARC_1X4X20";

        public const string PB_UNI_PRT_FEAT_ARC_2X3X10 = "PB_UNI_PRT_FEAT_ARC_2X3X10";

        public const string PB_UNI_PRT_FEAT_ARC_2X4X10 = "PB_UNI_PRT_FEAT_ARC_2X4X10";

        public const string PB_UNI_PRT_FEAT_ARC_3X4X10 = "PB_UNI_PRT_FEAT_ARC_3X4X10";

        public const string PB_UNI_PRT_FEAT_AXIS_2X2X10 = "PB_UNI_PRT_FEAT_AXIS_2X2X10";

        public const string PB_UNI_PRT_FEAT_AXIS_2X2X20 = "PB_UNI_PRT_FEAT_AXIS_2X2X20";

        public const string PB_UNI_PRT_FEAT_AXIS_4X4X10 = "PB_UNI_PRT_FEAT_AXIS_4X4X10";

        public const string PB_UNI_PRT_FEAT_AXIS_AA_2X2X10 = "PB_UNI_PRT_FEAT_AXIS_AA_2X2X10";

        public const string PB_UNI_PRT_FEAT_AXISB_4X4X10 = "PB_UNI_PRT_FEAT_AXISB_4X4X10";

        public const string PB_UNI_PRT_FEAT_BRIDGE_1X4X20 = "PB_UNI_PRT_FEAT_BRIDGE_1X4X20";

        public const string PB_UNI_PRT_FEAT_BRIDGE_2X4X20 = "PB_UNI_PRT_FEAT_BRIDGE_2X4X20";

        public const string PB_UNI_PRT_FEAT_C_TRIP_3X4X20 = "PB_UNI_PRT_FEAT_C_TRIP_3X4X20";

        public const string PB_UNI_PRT_FEAT_C_TRIP_3X4X20_TEX = "PB_UNI_PRT_FEAT_C_TRIP_3X4X20_TEX";

        public const string PB_UNI_PRT_FEAT_COCKPIT_2X6X40 = "PB_UNI_PRT_FEAT_COCKPIT_2X6X40";

        public const string PB_UNI_PRT_FEAT_CON_C_TP_2X4X10 = "PB_UNI_PRT_FEAT_CON_C_TP_2X4X10";

        public const string PB_UNI_PRT_FEAT_CON_C_TP_2X4X10_TEX = "PB_UNI_PRT_FEAT_CON_C_TP_2X4X10_TEX";

        public const string PB_UNI_PRT_FEAT_DRIVER_2X2X30 = "PB_UNI_PRT_FEAT_DRIVER_2X2X30";

        public const string PB_UNI_PRT_FEAT_FENCE_1X4X40 = "PB_UNI_PRT_FEAT_FENCE_1X4X40";

        /// <summary>
        /// The two hinge keys differ by a single letter; going through the constants lets the
        /// compiler reject a misspelled identifier, whereas a mistyped string literal would still
        /// compile and simply name a different or absent key.
        /// </summary>
        public const string PB_UNI_PRT_FEAT_HINGE_F_2X2X10 = "PB_UNI_PRT_FEAT_HINGE_F_2X2X10";
        public const string PB_UNI_PRT_FEAT_HINGE_M_2X2X10 = "PB_UNI_PRT_FEAT_HINGE_M_2X2X10";

        public const string PB_UNI_PRT_FEAT_HOOKUP_A_2X2 = "PB_UNI_PRT_FEAT_HOOKUP_A_2X2";

        public const string PB_UNI_PRT_FEAT_HOOKUP_B_2X2 = "PB_UNI_PRT_FEAT_HOOKUP_B_2X2";

        public const string PB_UNI_PRT_FEAT_SHOVEL_2X4X30 = "PB_UNI_PRT_FEAT_SHOVEL_2X4X30";

        public const string PB_UNI_PRT_FEAT_SHOVEL_2X4X30_TEX = "PB_UNI_PRT_FEAT_SHOVEL_2X4X30_TEX";

        public const string PB_UNI_PRT_FEAT_SHOVEL_2X6X120 = "PB_UNI_PRT_FEAT_SHOVEL_2X6X120";

        public const string PB_UNI_PRT_FEAT_SWING_1X1X20 = "PB_UNI_PRT_FEAT_SWING_1X1X20";

        public const string PB_UNI_PRT_FEAT_SWING_2X4X120 = "PB_UNI_PRT_FEAT_SWING_2X4X120";

        public const string PB_UNI_PRT_FEAT_SWING_2X4X120_TEX = "PB_UNI_PRT_FEAT_SWING_2X4X120_TEX";

        public const string PB_UNI_PRT_FEAT_T_DOWN_2X4X20 = "PB_UNI_PRT_FEAT_T_DOWN_2X4X20";

        public const string PB_UNI_PRT_FEAT_TA_1X2X20 = "PB_UNI_PRT_FEAT_TA_1X2X20";

        public const string PB_UNI_PRT_FEAT_TA_2X2X20 = "PB_UNI_PRT_FEAT_TA_2X2X20";

        public const string PB_UNI_PRT_FEAT_TA_2X4X20 = "PB_UNI_PRT_FEAT_TA_2X4X20";

        public const string PB_UNI_PRT_HEMISPHERE_2X2X20 = "PB_UNI_PRT_HEMISPHERE_2X2X20";

        public const string PB_UNI_PRT_RECTANGLE_1X1X10 = "PB_UNI_PRT_RECTANGLE_1X1X10";

        public const string PB_UNI_PRT_RECTANGLE_1X1X20 = "PB_UNI_PRT_RECTANGLE_1X1X20";

        public const string PB_UNI_PRT_RECTANGLE_1X1X40 = "PB_UNI_PRT_RECTANGLE_1X1X40";

        public const string PB_UNI_PRT_RECTANGLE_1X2X10 = "PB_UNI_PRT_RECTANGLE_1X2X10";

        public const string PB_UNI_PRT_RECTANGLE_1X2X20 = "PB_UNI_PRT_RECTANGLE_1X2X20";

        public const string PB_UNI_PRT_RECTANGLE_1X3X10 = "PB_UNI_PRT_RECTANGLE_1X3X10";

        public const string PB_UNI_PRT_RECTANGLE_1X4X10 = "PB_UNI_PRT_RECTANGLE_1X4X10";

        public const string PB_UNI_PRT_RECTANGLE_1X4X20 = "PB_UNI_PRT_RECTANGLE_1X4X20";

        public const string PB_UNI_PRT_RECTANGLE_1X4X20_TEX = "PB_UNI_PRT_RECTANGLE_1X4X20_TEX";

        public const string PB_UNI_PRT_RECTANGLE_1X6X10 = "PB_UNI_PRT_RECTANGLE_1X6X10";

        public const string PB_UNI_PRT_RECTANGLE_1X6X20 = "PB_UNI_PRT_RECTANGLE_1X6X20";

        public const string PB_UNI_PRT_RECTANGLE_1X8X10 = "PB_UNI_PRT_RECTANGLE_1X8X10";

        /// <summary>
        /// This value is a leading part of six keys in this class: itself and the _4V1, _AR,
        /// _AR_MK_2U, _AR_MK_3U and _AR_TEX variants, so a prefix match on it returns all six.
        /// </summary>
        public const string PB_UNI_PRT_RECTANGLE_2X2X10 = "PB_UNI_PRT_RECTANGLE_2X2X10";

        public const string PB_UNI_PRT_RECTANGLE_2X2X10_4V1 = "PB_UNI_PRT_RECTANGLE_2X2X10_4V1";

        public const string PB_UNI_PRT_RECTANGLE_2X2X10_AR = "PB_UNI_PRT_RECTANGLE_2X2X10_AR";

        public const string PB_UNI_PRT_RECTANGLE_2X2X10_AR_MK_2U = "PB_UNI_PRT_RECTANGLE_2X2X10_AR_MK_2U";

        public const string PB_UNI_PRT_RECTANGLE_2X2X10_AR_MK_3U = "PB_UNI_PRT_RECTANGLE_2X2X10_AR_MK_3U";

        public const string PB_UNI_PRT_RECTANGLE_2X2X10_AR_TEX = "PB_UNI_PRT_RECTANGLE_2X2X10_AR_TEX";

        public const string PB_UNI_PRT_RECTANGLE_2X2X20 = "PB_UNI_PRT_RECTANGLE_2X2X20";

        public const string PB_UNI_PRT_RECTANGLE_2X2X20_TEX = "PB_UNI_PRT_RECTANGLE_2X2X20_TEX";

        public const string PB_UNI_PRT_RECTANGLE_2X4X10 = "PB_UNI_PRT_RECTANGLE_2X4X10";

        public const string PB_UNI_PRT_RECTANGLE_2X6X10 = "PB_UNI_PRT_RECTANGLE_2X6X10";

        public const string PB_UNI_PRT_RECTANGLE_2X8X10 = "PB_UNI_PRT_RECTANGLE_2X8X10";

        public const string PB_UNI_PRT_RECTANGLE_3X4X10 = "PB_UNI_PRT_RECTANGLE_3X4X10";

        public const string PB_UNI_PRT_T_FORM_3X4X10 = "PB_UNI_PRT_T_FORM_3X4X10";

        public const string PB_UNI_PRT_TRANSFORM_1X_1X1X20 = "PB_UNI_PRT_TRANSFORM_1X_1X1X20";

        public const string PB_UNI_PRT_TRANSFORM_2TX_1X1X20 = "PB_UNI_PRT_TRANSFORM_2TX_1X1X20";

        public const string PB_UNI_PRT_TRANSFORM_2X_1X1X20 = "PB_UNI_PRT_TRANSFORM_2X_1X1X20";

        public const string PB_UNI_PRT_TRANSFORM_2X_1X2X20 = "PB_UNI_PRT_TRANSFORM_2X_1X2X20";

        public const string PB_UNI_PRT_TRANSFORM_3X_1X1X20 = "PB_UNI_PRT_TRANSFORM_3X_1X1X20";

        public const string PB_UNI_PRT_TRANSFORM_4X_1X1X20 = "PB_UNI_PRT_TRANSFORM_4X_1X1X20";

        public const string PB_UNI_PRT_TRANSFORM_M2_1X1X10 = "PB_UNI_PRT_TRANSFORM_M2_1X1X10";

        public const string PB_UNI_PRT_TRANSFORM_M4_1X2X10 = "PB_UNI_PRT_TRANSFORM_M4_1X2X10";

        public const string PB_UNI_PRT_TRANSFORM_M6_1X3X10 = "PB_UNI_PRT_TRANSFORM_M6_1X3X10";

        /// <summary>
        /// PBS_U_2X2X10 and PBS_U_2X2X5 differ only at the end; an ordinal sort puts 2X2X10 before
        /// 2X2X5 because '1' comes before '5', so sorted lists of these keys need not follow
        /// numeric size.
        /// </summary>
        public const string PBS_U_1X1X5 = "PBS_U_1X1X5";

        public const string PBS_U_1X2X5 = "PBS_U_1X2X5";

        public const string PBS_U_1X4X5 = "PBS_U_1X4X5";

        public const string PBS_U_2X2X10 = "PBS_U_2X2X10";

        public const string PBS_U_2X2X5 = "PBS_U_2X2X5";

        public const string PBS_U_2X4X5 = "PBS_U_2X4X5";

        public const string PBS_U_2X8X5 = "PBS_U_2X8X5";

        public const string PBS_U_CYLINDER_2X2X10 = "PBS_U_CYLINDER_2X2X10";
    }

}
