/*
 * Device stand-in: NOT the microscope's native SDK.
 *
 * A small shared library (libJallaRiaSdk.so) that answers CalbeTo.Net's P/Invoke calls with
 * one simulated microscope held in memory, so the library and DalbeRen run without hardware.
 * Setting: JALLARIA_STUB_ACCESSORY_MASK (decimal or 0x hex), read at each open; by default every
 * accessory of JALLARIA_ACCESSORY_MASK is mounted.
 * Layouts follow the C# declarations in CalbeTo.Net/src (CharSet.Unicode text is UTF-16;
 * command data text and text written to the dedicated-command output are UTF-8).
 */
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16;

enum { LX_OK = 0, LX_ERR_NOTIMPL = -2, LX_ERR_INVALIDARG = -4, LX_ERR_POINTER = -6, LX_ERR_HANDLE = -7 };

#define TEXT 64
#define DEVICE_TYPE_JALLARIA 21
#define DEFAULT_ACCESSORY_MASK 0x3260533ULL /* Z, XY, turret 1 and its shutter, light path, shutter, joystick, contact arm, DIA lamp, zoom, stim back port */
#define MASK_ZSTAGE (1ULL << 0)
#define MASK_TURRET1 (1ULL << 4)
#define MASK_LIGHTPATH (1ULL << 8)
#define MASK_DIA_LAMP (1ULL << 21)
#define MASK_ZOOM (1ULL << 24)

#define META_OBJECTIVE 0x1ULL
#define META_FILTER 0x2ULL
#define META_STIM 0x8ULL
#define META_XLOG 0x10000000ULL
#define META_YLOG 0x20000000ULL
#define META_ZLOG 0x40000000ULL
#define META_PHYS 0x80000000ULL

#define DATA_Z 0x1ULL
#define DATA_X 0x2ULL
#define DATA_Y 0x4ULL

typedef struct {
    wchar16 OrderNumber[TEXT], ObjectiveModel[TEXT];
    double dMagnification;
    wchar16 ObjectiveType[TEXT];
    double dNumericalAperture;
    wchar16 Usage[TEXT], WDType[TEXT];
    int32_t iIsPFSEnabled, iObservationMask, iCorrectionCollar;
    wchar16 PH_Module[TEXT], ExPH_Module[TEXT], DIC_Module[TEXT], DIC_Slider[TEXT], DIC_ModuleHR[TEXT], DIC_SliderHR[TEXT];
    int32_t iDF_Module;
    wchar16 NAMC_Module[TEXT], WorkingDistance[TEXT];
} MIC_Objective;

typedef struct {
    wchar16 ShortName[TEXT], LongName[TEXT];
} MIC_OpticsParts;

typedef struct {
    uint64_t uiMetaDataUsageMask;
    MIC_Objective sNosepieceObjective[8];
    MIC_OpticsParts sTurret1Filter[8];
    MIC_OpticsParts sStimBackPort[8];
    int32_t iRangePhys[11][2]; /* XY stage X, Y, Z drive, turret 1, its shutter, light path, shutter, DIA switch, DIA pos, zoom, stim */
    int32_t iXYStage_XRangeLog[2], iXYStage_YRangeLog[2], iZDrive_RangeLog[2];
} MIC_MetaData;

#define DATA_FIELDS 12
typedef struct {
    uint64_t uiDataUsageMask;
    int32_t iValue[DATA_FIELDS]; /* in the order of data_bits */
} MIC_Data;

static const uint64_t data_bits[DATA_FIELDS] = {
    DATA_Z, DATA_X, DATA_Y, 0x10, 0x20, 0x200, 0x400, 0x400000, 0x04000000, 0x08000000, 0x40000000, 0x80000000ULL};

typedef struct {
    wchar16 wszCommandString[256];
    void *pCommandData;
    int32_t nCommandDataSize;
} Native_MIC_Command;

typedef void (*MetaDataCallback)(MIC_MetaData *);
typedef void (*GeneralCallback)(int32_t, MIC_Data *);
typedef void (*DedicatedCallback)(int32_t, void *);

/* ---- the simulated microscope ---- */
static int g_open;
static uint64_t g_accessory;
static MIC_MetaData g_meta;
static int g_meta_ready;
static int32_t g_data[DATA_FIELDS];
static MetaDataCallback g_meta_cb;
static GeneralCallback g_general_cb;
static DedicatedCallback g_dedicated_cb;

#define MODES 8
static char g_mode_name[MODES][128];
static int32_t g_mode_value[MODES][256];
static int32_t g_mode_enable[MODES][256];
static uint32_t g_switch[3];

#define STORE_KEYS 64
#define STORE_BYTES 256
static struct { char key[256]; int size; unsigned char value[STORE_BYTES]; } g_store[STORE_KEYS];
static int g_store_count;

static const int32_t g_device_types[2] = {DEVICE_TYPE_JALLARIA, -1};

/* ---- catalogue ---- */
typedef struct { const char *order, *model; double mag; const char *type; double na; const char *wd; } ObjectiveEntry;
static const ObjectiveEntry g_objectives[] = {
    {"JA-OBJ-0410", "Plan Achro", 4, "Dry", 0.10, "30.0"},
    {"JA-OBJ-1025", "Plan Achro", 10, "Dry", 0.25, "10.5"},
    {"JA-OBJ-2075", "Apo Lmbd", 20, "Dry", 0.75, "1.00"},
    {"JA-OBJ-4095", "Apo Lmbd", 40, "Dry", 0.95, "0.21"},
    {"JA-OBJ-6014", "Apo Lmbd", 60, "Oil", 1.40, "0.13"},
};
#define OBJECTIVE_COUNT (sizeof g_objectives / sizeof g_objectives[0])

typedef struct { const char *shortName, *longName; } PartEntry;
static const PartEntry g_filters[] = {
    {"DAPI", "361:400:460"}, {"GFP", "480:505:535"}, {"TRITC", "545:570:620"},
    {"Cy5", "628:660:692"}, {"CFP", "436:455:480"}, {"YFP", "500:515:535"},
};
static const PartEntry g_stim_ports[] = {{"Mirror", "----"}, {"50/50", "----"}, {"DM405", "405:----:----"}};
static const PartEntry g_filter_cnv[] = {
    {"DAPI", "361:400:460"}, {"GFP", "480:505:535"}, {"TRITC", "545:570:620"}, {"Cy5", "628:660:692"},
};
#define COUNT(a) ((int)(sizeof a / sizeof a[0]))

static MIC_Objective g_objective_list[OBJECTIVE_COUNT];

static void to_w16(wchar16 *dst, const char *src, size_t max)
{
    size_t i = 0;
    for (; src[i] && i + 1 < max; i++) dst[i] = (unsigned char)src[i];
    dst[i] = 0;
}

static void objective_of(MIC_Objective *o, const ObjectiveEntry *e)
{
    memset(o, 0, sizeof *o);
    to_w16(o->OrderNumber, e->order, TEXT);
    to_w16(o->ObjectiveModel, e->model, TEXT);
    o->dMagnification = e->mag;
    to_w16(o->ObjectiveType, e->type, TEXT);
    o->dNumericalAperture = e->na;
    to_w16(o->WorkingDistance, e->wd, TEXT);
    o->iIsPFSEnabled = 2;
    o->iObservationMask = 0x3; /* BF, FL */
}

static void part_of(MIC_OpticsParts *p, const PartEntry *e)
{
    to_w16(p->ShortName, e->shortName, TEXT);
    to_w16(p->LongName, e->longName, TEXT);
}

static void set_range(int32_t *r, int32_t lo, int32_t hi) { r[0] = lo; r[1] = hi; }

static void init_device(void)
{
    if (g_meta_ready) return;
    g_meta_ready = 1;
    for (size_t i = 0; i < OBJECTIVE_COUNT; i++) objective_of(&g_objective_list[i], &g_objectives[i]);
    g_meta.sNosepieceObjective[0] = g_objective_list[1];
    g_meta.sNosepieceObjective[1] = g_objective_list[2];
    for (int i = 0; i < 6; i++) part_of(&g_meta.sTurret1Filter[i], &g_filters[i]);
    for (int i = 0; i < COUNT(g_stim_ports); i++) part_of(&g_meta.sStimBackPort[i], &g_stim_ports[i]);
    set_range(g_meta.iRangePhys[0], -340000, 340000);
    set_range(g_meta.iRangePhys[1], -270000, 270000);
    set_range(g_meta.iRangePhys[2], -1000000, 200000);
    for (int i = 3; i < 11; i++) set_range(g_meta.iRangePhys[i], 1, 6);
    set_range(g_meta.iXYStage_XRangeLog, -340000, 340000);
    set_range(g_meta.iXYStage_YRangeLog, -270000, 270000);
    set_range(g_meta.iZDrive_RangeLog, -1000000, 200000);
}

static void write_w16(wchar16 *dst, uint32_t max, const char *text)
{
    if (dst && max > 0) to_w16(dst, text, max);
}

/* ---- device list, open, close ---- */
int32_t MIC_GetDeviceList(uint32_t *count, const int32_t **list)
{
    if (!count || !list) return LX_ERR_POINTER;
    *count = 1;
    *list = g_device_types;
    return LX_OK;
}

static int32_t open_device(uint64_t *mask, uint32_t errMax, wchar16 *errMsg)
{
    const char *setting = getenv("JALLARIA_STUB_ACCESSORY_MASK");
    if (!mask) return LX_ERR_POINTER;
    init_device();
    g_accessory = (setting && *setting) ? strtoull(setting, NULL, 0) : DEFAULT_ACCESSORY_MASK;
    *mask = g_accessory;
    g_open = 1;
    write_w16(errMsg, errMax, "");
    return LX_OK;
}

int32_t MIC_Open(int32_t index, uint64_t *mask, uint32_t errMax, wchar16 *errMsg)
{
    if (index != 0) {
        char text[96];
        snprintf(text, sizeof text, "Device index %d is not in the device list.", index);
        write_w16(errMsg, errMax, text);
        return LX_ERR_INVALIDARG;
    }
    return open_device(mask, errMax, errMsg);
}

/* The simulator opens the same model, whatever device type is asked for. */
int32_t MIC_SimulatorOpen(int32_t deviceType, uint64_t *mask, uint32_t errMax, wchar16 *errMsg)
{
    (void)deviceType;
    return open_device(mask, errMax, errMsg);
}

int32_t MIC_Close(void)
{
    if (!g_open) return LX_ERR_HANDLE;
    g_open = 0;
    return LX_OK;
}

/* ---- metadata ---- */
static void copy_groups(MIC_MetaData *dst, const MIC_MetaData *src, uint64_t mask)
{
    if (mask & META_OBJECTIVE) memcpy(dst->sNosepieceObjective, src->sNosepieceObjective, sizeof dst->sNosepieceObjective);
    if (mask & META_FILTER) memcpy(dst->sTurret1Filter, src->sTurret1Filter, sizeof dst->sTurret1Filter);
    if (mask & META_STIM) memcpy(dst->sStimBackPort, src->sStimBackPort, sizeof dst->sStimBackPort);
    if (mask & META_PHYS) memcpy(dst->iRangePhys, src->iRangePhys, sizeof dst->iRangePhys);
    if (mask & META_XLOG) memcpy(dst->iXYStage_XRangeLog, src->iXYStage_XRangeLog, sizeof dst->iXYStage_XRangeLog);
    if (mask & META_YLOG) memcpy(dst->iXYStage_YRangeLog, src->iXYStage_YRangeLog, sizeof dst->iXYStage_YRangeLog);
    if (mask & META_ZLOG) memcpy(dst->iZDrive_RangeLog, src->iZDrive_RangeLog, sizeof dst->iZDrive_RangeLog);
}

int32_t MIC_MetadataGet(MIC_MetaData *meta)
{
    if (!g_open) return LX_ERR_HANDLE;
    if (!meta) return LX_ERR_POINTER;
    copy_groups(meta, &g_meta, meta->uiMetaDataUsageMask);
    return LX_OK;
}

static int outside(const int32_t *range, int32_t position) { return position < range[0] || position > range[1]; }

/* A logical range that would leave the stage where it stands outside it is refused. */
int32_t MIC_MetadataSet(MIC_MetaData *meta)
{
    if (!g_open) return LX_ERR_HANDLE;
    if (!meta) return LX_ERR_POINTER;
    uint64_t mask = meta->uiMetaDataUsageMask;
    if (((mask & META_XLOG) && outside(meta->iXYStage_XRangeLog, g_data[1]))
        || ((mask & META_YLOG) && outside(meta->iXYStage_YRangeLog, g_data[2]))
        || ((mask & META_ZLOG) && outside(meta->iZDrive_RangeLog, g_data[0])))
        return LX_ERR_INVALIDARG;
    copy_groups(&g_meta, meta, mask);
    if (g_meta_cb) {
        MIC_MetaData changed = g_meta;
        changed.uiMetaDataUsageMask = mask;
        g_meta_cb(&changed);
    }
    return LX_OK;
}

/* ---- data ---- */
static void fill_data(MIC_Data *data, uint64_t mask)
{
    data->uiDataUsageMask = mask;
    for (int i = 0; i < DATA_FIELDS; i++)
        if (mask & data_bits[i]) data->iValue[i] = g_data[i];
}

int32_t MIC_DataSet(MIC_Data *in, MIC_Data *out, int32_t callbackRequired)
{
    if (!g_open) return LX_ERR_HANDLE;
    if (!in) return LX_ERR_POINTER;
    for (int i = 0; i < DATA_FIELDS; i++)
        if (in->uiDataUsageMask & data_bits[i]) g_data[i] = in->iValue[i];
    MIC_Data changed = {0};
    fill_data(&changed, in->uiDataUsageMask);
    if (out) *out = changed;
    if (callbackRequired && g_general_cb) g_general_cb(0 /* eEventType_DataSet_PositionChanged */, &changed);
    return LX_OK;
}

int32_t MIC_DataGet(MIC_Data *data)
{
    if (!g_open) return LX_ERR_HANDLE;
    if (!data) return LX_ERR_POINTER;
    fill_data(data, data->uiDataUsageMask);
    return LX_OK;
}

/* ---- conversions: XY 0.1 um, Z 0.01 um per device unit ---- */
static int coefficient(uint64_t mask, double *coeff)
{
    if (mask == DATA_X || mask == DATA_Y) *coeff = 0.1;
    else if (mask == DATA_Z) *coeff = 0.01;
    else return 0;
    return 1;
}

int32_t MIC_Convert_GetParams(uint64_t mask, double *coeff, uint32_t unitMax, wchar16 *unit)
{
    double c;
    if (!g_open) return LX_ERR_HANDLE;
    if (!coefficient(mask, &c)) return LX_ERR_INVALIDARG;
    if (!coeff) return LX_ERR_POINTER;
    *coeff = c;
    write_w16(unit, unitMax, "um");
    return LX_OK;
}

int32_t MIC_Convert_Dev2Phys(uint64_t mask, int32_t dev, double *phys)
{
    double c;
    if (!g_open) return LX_ERR_HANDLE;
    if (!coefficient(mask, &c)) return LX_ERR_INVALIDARG;
    if (!phys) return LX_ERR_POINTER;
    *phys = dev * c;
    return LX_OK;
}

int32_t MIC_Convert_Phys2Dev(uint64_t mask, double phys, int32_t *dev)
{
    double c;
    if (!g_open) return LX_ERR_HANDLE;
    if (!coefficient(mask, &c)) return LX_ERR_INVALIDARG;
    if (!dev) return LX_ERR_POINTER;
    *dev = (int32_t)lround(phys / c);
    return LX_OK;
}

/* ---- callbacks ---- */
int32_t MIC_MetaDataCallbackSet(MetaDataCallback cb) { g_meta_cb = cb; return LX_OK; }
int32_t MIC_GeneralCallbackSet(GeneralCallback cb) { g_general_cb = cb; return LX_OK; }
int32_t MIC_DedicatedCallbackSet(DedicatedCallback cb) { g_dedicated_cb = cb; return LX_OK; }

/* ---- dedicated commands ---- */
typedef struct {
    char name[256];
    const unsigned char *data;
    int size;
    const int32_t *ints;
    int intCount;
    void *out;
    void **outPtr;
} Command;

static int mode_index(int32_t mode) { return (mode >= 1 && mode <= MODES) ? mode - 1 : -1; }

/* {mode, address, value, address, value, ..., 0} */
static int32_t set_mode_table(const Command *c, int32_t table[MODES][256])
{
    int m = c->intCount > 0 ? mode_index(c->ints[0]) : -1;
    if (m < 0) return LX_ERR_INVALIDARG;
    for (int i = 1; i + 1 < c->intCount && c->ints[i] != 0; i += 2) {
        if (c->ints[i] < 0 || c->ints[i] > 255) return LX_ERR_INVALIDARG;
        table[m][c->ints[i]] = c->ints[i + 1];
    }
    return LX_OK;
}

/* The reply echoes the request {mode, address, 0, ...} with each 0 filled in. */
static int32_t get_mode_table(const Command *c, int32_t table[MODES][256])
{
    int m = c->intCount > 0 ? mode_index(c->ints[0]) : -1;
    if (m < 0 || !c->out) return LX_ERR_INVALIDARG;
    int32_t *out = c->out;
    int i = 1;
    out[0] = c->ints[0];
    for (; i + 1 < c->intCount && i + 1 < 127 && c->ints[i] != 0; i += 2) {
        if (c->ints[i] < 0 || c->ints[i] > 255) return LX_ERR_INVALIDARG;
        out[i] = c->ints[i];
        out[i + 1] = table[m][c->ints[i]];
    }
    out[i] = 0;
    return LX_OK;
}

static const char *text_of(const Command *c) { return (c->size > 0 && c->data[c->size - 1] == 0) ? (const char *)c->data : NULL; }

static int32_t write_text(const Command *c, const char *text)
{
    if (!c->out) return LX_ERR_INVALIDARG;
    snprintf(c->out, 512, "%s", text);
    return LX_OK;
}

static int32_t write_int(const Command *c, int32_t value)
{
    if (!c->out) return LX_ERR_INVALIDARG;
    memcpy(c->out, &value, sizeof value);
    return LX_OK;
}

static int32_t optics_list(const Command *c, const PartEntry **list, int *count)
{
    if (c->intCount < 1) return LX_ERR_INVALIDARG;
    switch (c->ints[0]) {
    case 1: *list = g_filters; *count = COUNT(g_filters); return LX_OK;           /* FilterBlockNames */
    case 2: *list = g_stim_ports; *count = COUNT(g_stim_ports); return LX_OK;     /* StimBackPortNames */
    case 999: *list = g_filter_cnv; *count = COUNT(g_filter_cnv); return LX_OK;   /* FilterNameCnvList */
    default: *list = NULL; *count = 0; return LX_OK;                              /* no list of that type */
    }
}

static int32_t store(const Command *c, const char *key)
{
    int i = 0;
    while (i < g_store_count && strcmp(g_store[i].key, key) != 0) i++;
    if (i == g_store_count) {
        if (g_store_count == STORE_KEYS) return LX_ERR_INVALIDARG;
        g_store_count++;
        snprintf(g_store[i].key, sizeof g_store[i].key, "%s", key);
    }
    g_store[i].size = c->size < STORE_BYTES ? c->size : STORE_BYTES;
    memcpy(g_store[i].value, c->data, g_store[i].size);
    return LX_OK;
}

/* A value never set reads as zeros. */
static int32_t fetch(const Command *c, const char *key)
{
    if (!c->out) return LX_ERR_INVALIDARG;
    memset(c->out, 0, 8);
    for (int i = 0; i < g_store_count; i++)
        if (strcmp(g_store[i].key, key) == 0) memcpy(c->out, g_store[i].value, g_store[i].size);
    return LX_OK;
}

static int32_t dedicated(const Command *c)
{
    const char *n = c->name;
    const char *text = text_of(c);
    if (!strcmp(n, "GET_OBJECTIVES_LIST_SIZE")) return write_int(c, (int32_t)OBJECTIVE_COUNT);
    if (!strcmp(n, "GET_OBJECTIVES_LIST")) {
        if (!c->outPtr) return LX_ERR_INVALIDARG;
        *c->outPtr = g_objective_list;
        return LX_OK;
    }
    if (!strcmp(n, "GET_OPTICSPARTS_LIST_SIZE") || !strcmp(n, "GET_OPTICSPARTS_LIST")) {
        const PartEntry *list;
        int count;
        int32_t result = optics_list(c, &list, &count);
        if (result != LX_OK) return result;
        if (!strcmp(n, "GET_OPTICSPARTS_LIST_SIZE")) return write_int(c, count);
        if (c->intCount < 2 || c->ints[1] < 0 || c->ints[1] >= count || !c->out) return LX_ERR_INVALIDARG;
        memset(c->out, 0, sizeof(MIC_OpticsParts));
        part_of(c->out, &list[c->ints[1]]);
        return LX_OK;
    }
    if (!strcmp(n, "GET_VERSION")) {
        char version[64];
        snprintf(version, sizeof version, "JALLARIA stand-in 1.00 (%d,%d)", c->intCount > 0 ? c->ints[0] : 0, c->intCount > 1 ? c->ints[1] : 0);
        return write_text(c, version);
    }
    if (!strcmp(n, "GET_LIGHTPATH_CONTROL_TYPE")) return write_int(c, (g_accessory & MASK_LIGHTPATH) != 0);
    if (!strcmp(n, "GET_TURRET1_CONTROL_TYPE")) return write_int(c, (g_accessory & MASK_TURRET1) != 0);
    if (!strcmp(n, "GET_ZOOM_CONTROL_TYPE")) return write_int(c, (g_accessory & MASK_ZOOM) != 0);
    if (!strcmp(n, "GET_DIA_MOUNTED")) return write_int(c, (g_accessory & MASK_DIA_LAMP) != 0);
    if (!strcmp(n, "SET_MODE_PRESET_NAME")) {
        char *rest;
        int m = text ? mode_index((int32_t)strtol(text, &rest, 10)) : -1;
        if (m < 0 || *rest != ',') return LX_ERR_INVALIDARG;
        snprintf(g_mode_name[m], sizeof g_mode_name[m], "%s", rest + 1);
        return LX_OK;
    }
    if (!strcmp(n, "GET_MODE_PRESET_NAME")) {
        int m = text ? mode_index(atoi(text)) : -1;
        if (m < 0) return LX_ERR_INVALIDARG;
        return write_text(c, g_mode_name[m]);
    }
    if (!strcmp(n, "SET_MODE_PRESET_ADDRESS")) return set_mode_table(c, g_mode_value);
    if (!strcmp(n, "SET_MODE_PRESET_ENABLE")) return set_mode_table(c, g_mode_enable);
    if (!strcmp(n, "GET_MODE_PRESET_ADDRESS")) return get_mode_table(c, g_mode_value);
    if (!strcmp(n, "GET_MODE_PRESET_ENABLE")) return get_mode_table(c, g_mode_enable);
    if (!strcmp(n, "SET_PROGRAMMABLE_SWITCH") || !strcmp(n, "GET_PROGRAMMABLE_SWITCH")) {
        int id = c->intCount > 0 ? c->ints[0] : 0;
        if (id < 1 || id > 3) return LX_ERR_INVALIDARG;
        if (n[0] == 'G') return write_int(c, (int32_t)g_switch[id - 1]);
        if (c->intCount < 2) return LX_ERR_INVALIDARG;
        g_switch[id - 1] = (uint32_t)c->ints[1];
        return LX_OK;
    }
    if (!strcmp(n, "SaveMetadatas")) return LX_OK;
    if (!strncmp(n, "SET_", 4)) return store(c, n + 4);
    if (!strncmp(n, "GET_", 4)) return fetch(c, n + 4);
    return LX_ERR_NOTIMPL;
}

static int32_t run_command(const Native_MIC_Command *cmd, void *out, void **outPtr)
{
    Command c = {0};
    if (!g_open) return LX_ERR_HANDLE;
    if (!cmd) return LX_ERR_POINTER;
    for (int i = 0; i < 255 && cmd->wszCommandString[i]; i++) c.name[i] = (char)cmd->wszCommandString[i];
    c.data = cmd->pCommandData;
    c.size = cmd->pCommandData ? cmd->nCommandDataSize : 0;
    c.ints = cmd->pCommandData;
    c.intCount = c.size / (int)sizeof(int32_t);
    c.out = out;
    c.outPtr = outPtr;
    return dedicated(&c);
}

/* A refused command leaves an empty result: zero values, empty text. */
int32_t MIC_DedicatedCommand(const Native_MIC_Command *cmd, void *out)
{
    int32_t result = run_command(cmd, out, NULL);
    if (result != LX_OK && out) memset(out, 0, 8);
    return result;
}

int32_t MIC_DedicatedCommand_OutPtr(const Native_MIC_Command *cmd, void **outPtr)
{
    if (!outPtr) return LX_ERR_POINTER;
    return run_command(cmd, NULL, outPtr);
}
