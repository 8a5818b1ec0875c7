/*
 * Builds one shared, ordered table that ties each input job code to a category, a subcategory and
 * a display label, so a caller can pick the function an input should trigger and show its text.
 * The table is filled once, when the type is first used, in the order the entries are written, and
 * nothing in it changes after that.
 */
using System.Collections.Generic;



namespace DalbeRen.Util
{
    /// <summary>
    /// Fixed catalogue of every function that can be assigned to a control input, one FnItem per
    /// job code, each carrying a category, a subcategory and the label the user sees. All members
    /// are static and the class holds no state of its own, so every caller shares the one list
    /// built here at type initialisation.
    /// </summary>
    public static class FnItems
    {
        /// <summary>
        /// The entry order here is the order callers see: the NONE entry with the dashed label sits
        /// at index 0, and the other entries follow in category groups. Subcategory is NONE outside
        /// two groups. LightPath uses Set for single paths and Toggle for the three "&lt;-&gt;"
        /// pairs, and MODE splits slots 1 to 8 into SAVE, LOAD and LOAD_SAVE. The readonly keyword
        /// only fixes the reference, so every caller would see any Add or Remove. Nothing here
        /// checks that job codes are unique; that holds only as the list is written.
        /// </summary>
        public static readonly List<FnItem> List = new List<FnItem>()
        {

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_NONE,                 FnCategory.NONE,              FnSubCategory.NONE,         "-------"),

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_FL1_SEL,    FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Control with Joystick "),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_FL1_1,       FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Position 1"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_FL1_2,       FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Position 2"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_FL1_3,       FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Position 3"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_FL1_4,       FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Position 4"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_FL1_5,       FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Position 5"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_FL1_6,       FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Position 6"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_FL1_CW,   FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Increment"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_FL1_CCW,   FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Decrement"), 

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_PATH_SEL,   FnCategory.LightPath,         FnSubCategory.Set,          "Light Path Control with Joystick"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_BINO,       FnCategory.LightPath,         FnSubCategory.Set,          "Light Path BINO"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_FRONT,      FnCategory.LightPath,         FnSubCategory.Set,          "Light Path FRONT"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_REAR,       FnCategory.LightPath,         FnSubCategory.Set,          "Light Path REAR"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_BINO_FRONT, FnCategory.LightPath,      FnSubCategory.Toggle,       "Light Path BINO <-> FRONT"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_FRONT_REAR,  FnCategory.LightPath,     FnSubCategory.Toggle,       "Light Path FRONT <-> REAR"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_BINO_REAR, FnCategory.LightPath,       FnSubCategory.Toggle,       "Light Path BINO <-> REAR"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_PATH_ROT,   FnCategory.LightPath,         FnSubCategory.Set,          "Light Path Rotation"),
            
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_Z_SPEED,  FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive Speed change"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_Z_ZERO,      FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive Display 0 Reset"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_Z_ESC_RET,FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive ESCAPE <-> REFOCUS"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_Z_ESC,        FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive ESCAPE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_Z_RET,       FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive REFOCUS"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_Z_LIMIT, FnCategory.ZDrive,          FnSubCategory.NONE,         "Z Drive Limit SET <-> CLEAR"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_Z_CANCEL, FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive Escape CANCEL"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_Z_LIMCANCEL,   FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive Limit CLEAR"),
            
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_XY_SEL,     FnCategory.XYStage,           FnSubCategory.NONE,         "XY Stage Control with Joystick"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_XY_SPEED, FnCategory.XYStage,           FnSubCategory.NONE,         "XY Stage Speed Change"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_X_ZERO,      FnCategory.XYStage,           FnSubCategory.NONE,         "XY Stage X Display 0 Reset"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_Y_ZERO,      FnCategory.XYStage,           FnSubCategory.NONE,         "XY Stage Y Display 0 Reset"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_XY_ZERO,     FnCategory.XYStage,           FnSubCategory.NONE,         "XY Stage XY Display 0 Reset"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_XY_JOYSPEED,  FnCategory.XYStage,           FnSubCategory.NONE,         "XY Stage FIXED SPEED Enable <-> Disable"),

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_SH1,    FnCategory.ExternalShutter,         FnSubCategory.NONE,         "External Shutter OPEN <-> CLOSE"),

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_SH_FL1,    FnCategory.FL_Shutter,         FnSubCategory.NONE,         "FL Shutter OPEN <-> CLOSE"),

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_LAMP_SEL,  FnCategory.DIALAMP,          FnSubCategory.NONE,         "DIA LAMP Control with Joystick"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_LAMP_ONOFF,    FnCategory.DIALAMP,          FnSubCategory.NONE,         "DIA LAMP ON <-> OFF"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_LAMP_UP_FINE,      FnCategory.DIALAMP,          FnSubCategory.NONE,         "DIA LAMP UP FINE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_LAMP_DOWN_FINE,    FnCategory.DIALAMP,          FnSubCategory.NONE,         "DIA LAMP DOWN FINE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_LAMP_UP_COARSE,     FnCategory.DIALAMP,          FnSubCategory.NONE,         "DIA LAMP UP COARSE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_LAMP_DOWN_COARSE,   FnCategory.DIALAMP,          FnSubCategory.NONE,         "DIA LAMP DOWN COARSE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_LAMP_AND_SH1,          FnCategory.DIALAMP_Shutter,  FnSubCategory.NONE,         "DIA LAMP ON <-> OFF and Shutter OPEN <-> CLOSE"),

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_ZOOM_SEL,    FnCategory.ZOOM,              FnSubCategory.NONE,         "ZOOM Control with Joystick"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_ZOOM_UP,          FnCategory.ZOOM,              FnSubCategory.NONE,         "ZOOM UP"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_ZOOM_DOWN,        FnCategory.ZOOM,              FnSubCategory.NONE,         "ZOOM DOWN"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_ZOOM_RESET,       FnCategory.ZOOM,              FnSubCategory.NONE,         "ZOOM CLEAR"),
            
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_1, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 1 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_2, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 2 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_3, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 3 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_4, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 4 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_5, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 5 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_6, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 6 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_7, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 7 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_8, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 8 SAVE"),
            
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_RECALL_1, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 1 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_RECALL_2, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 2 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_RECALL_3, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 3 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_RECALL_4, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 4 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_RECALL_5, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 5 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_RECALL_6, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 6 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_RECALL_7, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 7 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_RECALL_8, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 8 LOAD"),
            
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_RECALL1, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 1 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_RECALL2, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 2 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_RECALL3, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 3 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_RECALL4, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 4 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_RECALL5, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 5 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_RECALL6, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 6 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_RECALL7, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 7 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.key_MODE_RECALL8, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 8 LOAD::SAVE"),
            
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_BP_SEL,    FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU with Joystick"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_BP_1,       FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Position 1"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_BP_2,       FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Position 2"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_BP_3,       FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Position 3"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_BP_4,       FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Position 4"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_BP_5,       FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Position 5"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_BP_6,       FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Position 6"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_BP_CW,   FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Increment"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.Key_BP_CCW,   FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Decrement")

        };
    }
}
