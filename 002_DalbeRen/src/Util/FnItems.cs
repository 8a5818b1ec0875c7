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
        public static readonly List<FnItem> List = new List<FnItem>()
        {

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_NONE,                 FnCategory.NONE,              FnSubCategory.NONE,         "-------"),

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_FILTER_1_JOYSTICK,    FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Control with Joystick "),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_FILTER_1_POS_1,       FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Position 1"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_FILTER_1_POS_2,       FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Position 2"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_FILTER_1_POS_3,       FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Position 3"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_FILTER_1_POS_4,       FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Position 4"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_FILTER_1_POS_5,       FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Position 5"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_FILTER_1_POS_6,       FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Position 6"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_FILTER_1_INCREMENT,   FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Increment"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_FILTER_1_DECREMENT,   FnCategory.FilterTurret,      FnSubCategory.NONE,         "Filter Turret 1 Decrement"), 

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_LIGHTPATH_JOYSTICK,   FnCategory.LightPath,         FnSubCategory.Set,          "Light Path Control with Joystick"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_LIGHTPATH_BINO,       FnCategory.LightPath,         FnSubCategory.Set,          "Light Path BINO"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_LIGHTPATH_FRONT,      FnCategory.LightPath,         FnSubCategory.Set,          "Light Path FRONT"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_LIGHTPATH_REAR,       FnCategory.LightPath,         FnSubCategory.Set,          "Light Path REAR"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_LIGHTPATH_BINO_to_FRONT, FnCategory.LightPath,      FnSubCategory.Toggle,       "Light Path BINO <-> FRONT"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_LIGHTPATH_FRONT_to_REAR,  FnCategory.LightPath,     FnSubCategory.Toggle,       "Light Path FRONT <-> REAR"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_LIGHTPATH_BINO_to_REAR, FnCategory.LightPath,       FnSubCategory.Toggle,       "Light Path BINO <-> REAR"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_LIGHTPATH_ROTATION,   FnCategory.LightPath,         FnSubCategory.Set,          "Light Path Rotation"),
            
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_ZDRIVE_SPEED_CHANGE,  FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive Speed change"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_ZDRIVE_Z0_RESET,      FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive Display 0 Reset"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_ZDRIVE_ESCAPE_REFOCUS,FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive ESCAPE <-> REFOCUS"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_ZDRIVE_ESCAPE,        FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive ESCAPE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_ZDRIVE_REFOCUS,       FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive REFOCUS"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_ZDRIVE_LIMIT_SET_CLEAR, FnCategory.ZDrive,          FnSubCategory.NONE,         "Z Drive Limit SET <-> CLEAR"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_ZDRIVE_ESCAPE_CANCEL, FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive Escape CANCEL"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_ZDRIVE_LIMIT_CLEAR,   FnCategory.ZDrive,            FnSubCategory.NONE,         "Z Drive Limit CLEAR"),
            
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_XYSTAGE_JOYSTICK,     FnCategory.XYStage,           FnSubCategory.NONE,         "XY Stage Control with Joystick"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_XYSTAGE_SPEED_CHANGE, FnCategory.XYStage,           FnSubCategory.NONE,         "XY Stage Speed Change"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_XYSTAGE_X_RESET,      FnCategory.XYStage,           FnSubCategory.NONE,         "XY Stage X Display 0 Reset"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_XYSTAGE_Y_RESET,      FnCategory.XYStage,           FnSubCategory.NONE,         "XY Stage Y Display 0 Reset"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_XYSTAGE_XY_RESET,     FnCategory.XYStage,           FnSubCategory.NONE,         "XY Stage XY Display 0 Reset"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_XYSTAGE_FIXED_SPEED,  FnCategory.XYStage,           FnSubCategory.NONE,         "XY Stage FIXED SPEED Enable <-> Disable"),

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_EXTSHUTTER_TOGGLE,    FnCategory.ExternalShutter,         FnSubCategory.NONE,         "External Shutter OPEN <-> CLOSE"),

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_FLSHUTTER_TOGGLE,    FnCategory.FL_Shutter,         FnSubCategory.NONE,         "FL Shutter OPEN <-> CLOSE"),

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_DIALAMP_POS_JOYSTICK,  FnCategory.DIALAMP,          FnSubCategory.NONE,         "DIA LAMP Control with Joystick"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_DIALAMP_POS_TOGGLE,    FnCategory.DIALAMP,          FnSubCategory.NONE,         "DIA LAMP ON <-> OFF"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_DIALAMP_POS_UP_F,      FnCategory.DIALAMP,          FnSubCategory.NONE,         "DIA LAMP UP FINE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_DIALAMP_POS_DOWN_F,    FnCategory.DIALAMP,          FnSubCategory.NONE,         "DIA LAMP DOWN FINE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_DIALAMP_POS_UP_C,     FnCategory.DIALAMP,          FnSubCategory.NONE,         "DIA LAMP UP COARSE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_DIALAMP_POS_DOWN_C,   FnCategory.DIALAMP,          FnSubCategory.NONE,         "DIA LAMP DOWN COARSE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_DIALAMP_SHUTTER,          FnCategory.DIALAMP_Shutter,  FnSubCategory.NONE,         "DIA LAMP ON <-> OFF and Shutter OPEN <-> CLOSE"),

            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_ZOOM_POS_JOYSTICK,    FnCategory.ZOOM,              FnSubCategory.NONE,         "ZOOM Control with Joystick"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_ZOOM_POS_UP,          FnCategory.ZOOM,              FnSubCategory.NONE,         "ZOOM UP"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_ZOOM_POS_DOWN,        FnCategory.ZOOM,              FnSubCategory.NONE,         "ZOOM DOWN"), 
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_ZOOM_POS_CLEAR,       FnCategory.ZOOM,              FnSubCategory.NONE,         "ZOOM CLEAR"),
            
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODESET_MODE1_JOYSTICK_POS_1, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 1 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODESET_MODE2_JOYSTICK_POS_2, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 2 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODESET_MODE3_JOYSTICK_POS_3, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 3 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODESET_MODE4_JOYSTICK_POS_4, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 4 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODESET_MODE5_JOYSTICK_POS_5, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 5 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODESET_MODE6_JOYSTICK_POS_6, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 6 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODESET_MODE7_JOYSTICK_POS_7, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 7 SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODESET_MODE8_JOYSTICK_POS_8, FnCategory.MODE,      FnSubCategory.SAVE,         "MODE 8 SAVE"),
            
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_MODE1_JOYSTICK_POS_1, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 1 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_MODE2_JOYSTICK_POS_2, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 2 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_MODE3_JOYSTICK_POS_3, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 3 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_MODE4_JOYSTICK_POS_4, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 4 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_MODE5_JOYSTICK_POS_5, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 5 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_MODE6_JOYSTICK_POS_6, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 6 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_MODE7_JOYSTICK_POS_7, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 7 LOAD"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_MODE8_JOYSTICK_POS_8, FnCategory.MODE,     FnSubCategory.LOAD,         "MODE 8 LOAD"),
            
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_SAVE_MODE1_JOYSTICK_POS_1, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 1 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_SAVE_MODE2_JOYSTICK_POS_2, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 2 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_SAVE_MODE3_JOYSTICK_POS_3, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 3 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_SAVE_MODE4_JOYSTICK_POS_4, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 4 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_SAVE_MODE5_JOYSTICK_POS_5, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 5 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_SAVE_MODE6_JOYSTICK_POS_6, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 6 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_SAVE_MODE7_JOYSTICK_POS_7, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 7 LOAD::SAVE"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_MODELOAD_SAVE_MODE8_JOYSTICK_POS_8, FnCategory.MODE,FnSubCategory.LOAD_SAVE,    "MODE 8 LOAD::SAVE"),
            
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_STIM_BPU_JOYSTICK,    FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU with Joystick"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_STIM_BPU_POS_1,       FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Position 1"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_STIM_BPU_POS_2,       FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Position 2"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_STIM_BPU_POS_3,       FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Position 3"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_STIM_BPU_POS_4,       FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Position 4"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_STIM_BPU_POS_5,       FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Position 5"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_STIM_BPU_POS_6,       FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Position 6"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_STIM_BPU_INCREMENT,   FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Increment"),
            new FnItem(CalbeTo.Net.JALLARIA_IO_JOBID.JALLARIA_JOB_STIM_BPU_DECREMENT,   FnCategory.STIM_BPU,          FnSubCategory.NONE,         "STIM BPU Decrement")

        };
    }
}
