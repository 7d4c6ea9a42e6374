/*
 * axrfsim.c - simulated stand-in for the chassis native drivers (AfAxrf.dll / AfAXRF.dll,
 * AXRFDevices.dll and TevAutoCal.dll), so that PelneLia runs without hardware. One shared
 * object serves all four DLL names (AxrfDllInterface.dll.config maps them here), so they share
 * one state. Results are computed from the inputs by a simple loopback model; each calibration
 * acquisition takes 20 ms, as on a chassis.
 *
 * Build: gcc -shared -fPIC -O2 -Wall -o libaxrfsim.so axrfsim.c -lm -lpthread
 *
 * Environment:
 *   AXRFSIM_CHASSIS  chassis preset: axrf4tt (default; offers AXRF 2 and AXRF 4 with two
 *                    sources), axrf8x2 (two chassis, offers up to AXRF 16), axrf2, q4
 *   AXRFSIM_CONFIG   configuration file read by afAXRF_Initialize; default PelneLia.cfg beside
 *                    PelneLia.ini under /usr/share ("Fenmenia\AXRF" or, with MONO_IOMAP,
 *                    "Fenmenia/AXRF"; the newer file wins)
 *   AXRFSIM_DIR      directory of the default calibration files
 *                    (default /usr/share/Fenmenia/AXRF/Calibration, ConfigurationFile.CalPath)
 *   AXRFSIM_DIALOG   "auto": never call the dialog callback, assume OK
 *
 * Every status is 0 or a member of AxrfDllStatus.ErrorCode. Each int32_t return also serves the
 * imports declared as uint (same register, same bits).
 */
#define _GNU_SOURCE
#include <complex.h>
#include <ctype.h>
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

typedef int32_t (*axrf_progress_fn)(int32_t completed, int32_t total);
typedef int32_t (*axrf_dialog_fn)(const char *title, const char *message); /* 0 = OK */
typedef struct { axrf_progress_fn progress; axrf_dialog_fn dialog; } axrf_callbacks_t;
typedef struct { double real, imaginary; } axrf_complex_t;
typedef struct { int32_t rfLocked, loLocked; } axrf_fstd_t;
typedef struct { axrf_fstd_t digitizer1, digitizer2, sigGen1, sigGen2; } axrf_subsys_fstd_t;

/* Status codes, all members of AxrfDllStatus.ErrorCode. */
enum {
    E_PARAM = -5, E_ABORTED = -6, E_CHANNEL = -8, E_SUBSYS = -9, E_DIGITIZER = -14,
    E_NOTINIT = -100, E_FREQ = -200, E_LEVEL = -201, E_IQNOTSET = -207, E_NOSETUP = -208,
    E_RANGE = -300, E_CHIDX = -301, E_FIDX = -302, E_NOSESSION = -304,
    E_OPENFILE = -501, E_BADFILE = -504, E_WRITEFILE = -507, /* + 0 scalar, 1 vector, 2 noise */
    E_NOCHECK = -1001
};

static const struct { int32_t code; const char *text; } errors[] = {
    {0, "No error"}, {-1, "Unknown error"}, {-2, "Function not implemented"},
    {-3, "Failed to allocate memory"}, {-4, "Invalid buffer size"}, {-5, "Invalid parameter"},
    {-6, "Operation aborted"}, {-7, "Invalid system configuration"},
    {-8, "Invalid channel number"}, {-9, "Invalid subsystem number"},
    {-14, "Invalid digitizer number"}, {-100, "Subsystem not initialized"},
    {-200, "Frequency out of range"}, {-201, "Level out of range"},
    {-203, "Digitizer ADC overload"}, {-207, "Measure IQ not set"},
    {-208, "Invalid measure setting"}, {-300, "Range index out of range"},
    {-301, "Channel index out of range"}, {-302, "Frequency index out of range"},
    {-304, "Calibration session not initialized"},
    {-500, "Failed to create calibration file path"},
    {-501, "Failed to open scalar calibration file"}, {-502, "Failed to open vector calibration file"},
    {-503, "Failed to open noise calibration file"}, {-504, "Invalid scalar calibration file"},
    {-505, "Invalid vector calibration file"}, {-506, "Invalid noise calibration file"},
    {-507, "Failed to write scalar calibration file"},
    {-508, "Failed to write vector calibration file"},
    {-509, "Failed to write noise calibration file"}, {-510, "No scalar calibration data"},
    {-511, "No vector calibration data"}, {-512, "No noise calibration data"},
    {-808, "Calibration device hardware access failed"},
    {-1001, "Check session not initialized"},
};

/* ---- simulated chassis presets (ModuleType numbering from AXRF.cs) ---- */
enum { AF3010 = 1, AF3020 = 3, AF3030 = 4, TVRFSM = 5, TVRFM = 6, TVDRPM = 7, AFQRPM = 8,
       AFRFDM = 9, NI5652 = 10, NIVST = 11 };
static const char *const type_names[] = {"", "3010", "3011", "3020", "3030", "RFSM", "RFM",
                                         "DRPM", "QRPM", "RFDM", "5652", "VST"};
typedef struct {
    const char *name;
    int nchassis, cps, gens, q, nslots; /* cps: channels per subsystem by default */
    uint8_t slot[12], type[12];
} preset_t;
static const preset_t presets[] = {
    {"axrf4tt", 1, 4, 2, 0, 6, {2, 3, 5, 6, 7, 8}, {NIVST, NI5652, TVRFSM, TVRFM, TVDRPM, TVDRPM}},
    {"axrf8x2", 2, 8, 1, 0, 10, {2, 3, 4, 5, 6, 7, 8, 9, 10, 11},
     {AF3010, AF3020, AF3010, AF3030, TVRFSM, TVRFM, TVDRPM, TVDRPM, TVDRPM, TVDRPM}},
    {"axrf2", 1, 2, 1, 0, 2, {2, 4}, {NIVST, TVDRPM}},
    {"q4", 1, 4, 1, 1, 3, {2, 3, 4}, {NIVST, AFRFDM, AFQRPM}},
};

/* ---- state, guarded by one recursive mutex (released around callbacks) ---- */
#define MAXCH 32
#define MAXFREQ 1024
static pthread_mutex_t mx = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
static const preset_t *P;
static axrf_progress_fn cb_progress;
static axrf_dialog_fn cb_dialog;
static int inited, nss, cps, isq, fastpower, refplane, check_open;
static uint32_t samples = 2048;
static struct chan {
    int ntone;
    double lvl[2], f[2];                 /* active tones sourced on this channel */
    int if_set, iq_set, sp_set, rl_set;
    double if_f, iq_f, iq_span, sp_ls, sp_f, rl_ls, rl_f, fast_fs;
    int32_t iq_n;
    int src, meas, vec, noise;           /* calibration valid flags */
    int psrc, pmeas, pvec, pnoise;       /* pending in the calibration session */
} ch[MAXCH];
static struct {
    int open, acl, mode, last_std, last_ch, nch, nf;
    int32_t chans[MAXCH];
    double freqs[MAXFREQ];
} ses;
static struct { int set, s, m; double f; } nfs;
static int acl_on, acl_conn[8], acl_std[8];
static int pm_slot[4][4]; /* slot the configuration names for each port module; 0 unknown */

static void lock(void)
{
    pthread_mutex_lock(&mx);
    if (!P) {
        const char *e = getenv("AXRFSIM_CHASSIS");
        P = &presets[0];
        for (size_t i = 0; e && i < sizeof presets / sizeof presets[0]; i++)
            if (!strcasecmp(e, presets[i].name))
                P = &presets[i];
        nss = P->nchassis;
        cps = P->cps;
        isq = P->q;
        memset(acl_conn, -1, sizeof acl_conn);
        memset(acl_std, -1, sizeof acl_std);
    }
}
static int32_t done(int32_t rc) { pthread_mutex_unlock(&mx); return rc; }
#define CHECK(cond, code) do { if (!(cond)) return done(code); } while (0)

static int nch(void) { return nss * cps; }
static int ports_per_module(void) { return isq ? 4 : 2; }
static int valid_ch(int c) { return c >= 0 && c < nch(); }

/* ---- paths and files ---- */
static int mkdirs(const char *dir)
{
    char p[512];
    snprintf(p, sizeof p, "%s", dir);
    for (char *s = p + 1; *s; s++)
        if (*s == '/') { *s = 0; mkdir(p, 0777); *s = '/'; }
    mkdir(p, 0777);
    return access(p, W_OK);
}

static const char *cal_dir(void)
{
    static char dir[400];
    if (!dir[0]) {
        const char *e = getenv("AXRFSIM_DIR"), *h = getenv("HOME");
        char buf[400];
        if (e && *e) {
            mkdirs(e);
            if (!realpath(e, dir))
                snprintf(dir, sizeof dir, "%s", e);
        } else if (mkdirs("/usr/share/Fenmenia/AXRF/Calibration") == 0)
            strcpy(dir, "/usr/share/Fenmenia/AXRF/Calibration");
        else if (h && *h && snprintf(buf, sizeof buf, "%s/.local/share/PelneLia/Calibration", h) > 0
                 && mkdirs(buf) == 0)
            strcpy(dir, buf);
        else
            strcpy(dir, "/tmp");
    }
    return dir;
}

static const char *const kinds[3] = {"scalar", "vector", "noise"};
static void cal_path(int k, char *buf, size_t len) { snprintf(buf, len, "%s/%s.cal", cal_dir(), kinds[k]); }

static int32_t write_cal(const char *path, int k)
{
    char dir[512];
    snprintf(dir, sizeof dir, "%s", path);
    char *s = strrchr(dir, '/');
    if (s && s != dir) { *s = 0; mkdirs(dir); }
    FILE *fp = fopen(path, "w");
    if (!fp)
        return E_WRITEFILE - k;
    fprintf(fp, "AXRFSIM-CAL 1 %s\n", kinds[k]);
    for (int c = 0; c < nch(); c++)
        fprintf(fp, "ch %d src %d meas %d vec %d noise %d\n", c, ch[c].src, ch[c].meas, ch[c].vec,
                ch[c].noise);
    return fclose(fp) ? E_WRITEFILE - k : 0;
}

static int32_t read_cal(const char *path, int k)
{
    FILE *fp = fopen(path, "r");
    if (!fp)
        return E_OPENFILE - k;
    char line[256], name[16];
    int v, c, a[4], seen[MAXCH] = {0}, val[MAXCH][4];
    int32_t rc = 0;
    if (!fgets(line, sizeof line, fp) || sscanf(line, "AXRFSIM-CAL %d %15s", &v, name) != 2 || v != 1
        || strcmp(name, kinds[k]))
        rc = E_BADFILE - k;
    while (!rc && fgets(line, sizeof line, fp)) {
        if (sscanf(line, "ch %d src %d meas %d vec %d noise %d", &c, &a[0], &a[1], &a[2], &a[3]) == 5
            && c >= 0 && c < MAXCH) {
            seen[c] = 1;
            for (int i = 0; i < 4; i++)
                val[c][i] = a[i] != 0;
        } else if (strspn(line, " \t\r\n") != strlen(line))
            rc = E_BADFILE - k;
    }
    fclose(fp);
    for (c = 0; !rc && c < MAXCH; c++) {
        if (!seen[c])
            continue;
        if (k == 0) { ch[c].src = val[c][0]; ch[c].meas = val[c][1]; }
        else if (k == 1) ch[c].vec = val[c][2];
        else ch[c].noise = val[c][3];
    }
    return rc;
}

/* SystemType as the C# names it ("AXRF 4", "AXRF Q 4+4") or as the enum ("AXRFQ4_4"). */
static void parse_type(const char *v, int *total, int *q, int *nsub)
{
    const char *p = strstr(v, "AXRF");
    int sum = 0, parts = 0;
    if (!p)
        return;
    for (p += 4, *q = 0; *p;) {
        if (*p == 'Q' || *p == 'q')
            *q = 1;
        if (isdigit((unsigned char)*p)) {
            char *end;
            sum += (int)strtol(p, &end, 10);
            parts++;
            p = end;
        } else
            p++;
    }
    *total = sum;
    /* Subsystem count as Configuration.SubsystemsNeededForConfiguration gives it. */
    *nsub = (parts > 1 || (*q && sum > 16)) ? 2 : (!*q && sum > 8 ? sum / 8 : 1);
}

/* The configuration ConfigurationFile.Write() wrote: [Configuration] SubsystemCount, SystemType;
 * [Subsystem n] PortModule k Slot. */
static void load_config(void)
{
    const char *cand[2] = {"/usr/share/Fenmenia/AXRF/PelneLia.cfg", "/usr/share/Fenmenia\\AXRF/PelneLia.cfg"};
    const char *path = getenv("AXRFSIM_CONFIG");
    struct stat st;
    time_t best = -1;
    if (!path || !*path)
        for (int i = 0; i < 2; i++)
            if (!stat(cand[i], &st) && st.st_mtime > best) { best = st.st_mtime; path = cand[i]; }
    int n = 0, nsub = 0, total = 0, q = P->q, insec = 0, sub = -1, k;
    memset(pm_slot, 0, sizeof pm_slot);
    FILE *fp = path ? fopen(path, "r") : NULL;
    char line[512];
    while (fp && fgets(line, sizeof line, fp)) {
        char *s = line, *e, *eq;
        while (isspace((unsigned char)*s)) s++;
        for (e = s + strlen(s); e > s && isspace((unsigned char)e[-1]); ) *--e = 0;
        if (*s == '[') {
            insec = !strncasecmp(s, "[Configuration]", 15);
            if (sscanf(s, "[Subsystem %d]", &sub) != 1 || sub < 0 || sub >= 4)
                sub = -1;
        } else if ((eq = strchr(s, '='))) {
            char *val = eq + 1;
            for (*eq = 0; eq > s && isspace((unsigned char)eq[-1]); ) *--eq = 0;
            while (isspace((unsigned char)*val)) val++;
            if (insec && !strcasecmp(s, "SubsystemCount"))
                n = atoi(val);
            else if (insec && !strcasecmp(s, "SystemType"))
                parse_type(val, &total, &q, &nsub);
            else if (sub >= 0 && sscanf(s, "PortModule %d", &k) == 1 && strstr(s, " Slot") && k >= 0 && k < 4)
                pm_slot[sub][k] = atoi(val);
        }
    }
    if (fp)
        fclose(fp);
    nss = n > 0 ? n : (nsub > 0 ? nsub : 1);
    if (nss > 4)
        nss = 4;
    cps = (total > 0 && total % nss == 0) ? total / nss : P->cps;
    if (nss * cps > MAXCH)
        cps = MAXCH / nss;
    isq = q;
}

/* ---- the loopback model (spec section 4) ---- */
static double Lpath(double f) { return 1.5 + 0.5 * f / 1e9; }
static double Es(int c, double f) { return ch[c].src ? 0 : -(0.5 + 0.1 * c + 0.2 * f / 1e9); }
static double Em(int c, double f) { return ch[c].meas ? 0 : -(1.0 + 0.1 * c + 0.3 * f / 1e9); }
static int port_std(int s) { return acl_on ? acl_std[s % 8] : -1; }

/* Does receiver m hear source channel s? Through the ACL connection, else the partner loop-back. */
static int hears(int m, int s)
{
    if (m == s)
        return 0;
    if (acl_on && acl_conn[s % 8] >= 0)
        return acl_conn[s % 8] == m % 8;
    if (port_std(s) >= 0 && port_std(s) != 3)
        return 0;
    return m == (s ^ 1);
}

static double tone_level(int s, int k, int m, double fm)
{
    return ch[s].lvl[k] + Es(s, ch[s].f[k]) - Lpath(ch[s].f[k]) + Em(m, fm);
}

static double power(int m, double fm, double bw)
{
    double sum = 1e-11; /* -110 dBm floor */
    for (int s = 0; s < nch(); s++)
        for (int k = 0; hears(m, s) && k < ch[s].ntone; k++)
            if (fabs(ch[s].f[k] - fm) <= bw / 2)
                sum += pow(10, tone_level(s, k, m, fm) / 10);
    return 10 * log10(sum);
}

/* n points from x0 in steps of dx: noise floor, each heard tone in its nearest point. */
static void trace(int m, double fm, double x0, double dx, int n, double *y)
{
    for (int i = 0; i < n; i++)
        y[i] = -110 + 0.5 * sin(0.37 * i);
    for (int s = 0; s < nch(); s++)
        for (int k = 0; hears(m, s) && k < ch[s].ntone; k++) {
            long i = lround((ch[s].f[k] - x0) / dx);
            if (i >= 0 && i < n)
                y[i] = 10 * log10(pow(10, y[i] / 10) + pow(10, tone_level(s, k, m, fm) / 10));
        }
}

/* Noise calibration: the noise source's ENR over frequency (its table, interpolated) and its
 * noise temperature (290 K when off), read in 1 MHz by channel c's receiver, which adds the 2 dB
 * of noise figure the noise figure measurement shows uncalibrated and has a gain of
 * 30 - 0.1c - 0.5f/GHz dB; straight in, or through the channel's port path (loss Lpath + 0.1c
 * dB, at 290 K). */
#define T0 290.0
static double enr(double f)
{
    static const double ghz[] = {0, 1, 2, 3, 4, 5, 6}, db[] = {15.6, 15.3, 15.1, 14.9, 14.7, 14.5, 14.3};
    int i = 0;
    while (i < 5 && f / 1e9 > ghz[i + 1])
        i++;
    return db[i] + (db[i + 1] - db[i]) * (f / 1e9 - ghz[i]) / (ghz[i + 1] - ghz[i]);
}
static double noise_power(int c, double f, int on, int through_port)
{
    double tsrc = on ? T0 * (1 + pow(10, enr(f) / 10)) : T0, gp = pow(10, -(Lpath(f) + 0.1 * c) / 10);
    double t = through_port ? tsrc * gp + T0 * (1 - gp) : tsrc;
    return 1.380649e-23 * 1e6 * pow(10, (30 - 0.1 * c - 0.5 * f / 1e9) / 10) * (t + T0 * (pow(10, 0.2) - 1));
}

/* A device takes time over each calibration acquisition; the lock is released meanwhile. */
#define ACQUISITION_US 20000
static void acquire(void)
{
    pthread_mutex_unlock(&mx);
    usleep(ACQUISITION_US);
    pthread_mutex_lock(&mx);
}

static double complex cdeg(double mag, double deg) { return mag * cexp(I * deg * M_PI / 180); }
static double wrap(double deg)
{
    deg = fmod(deg, 360);
    return deg > 180 ? deg - 360 : (deg <= -180 ? deg + 360 : deg);
}

static double complex gamma_std(int std, double f)
{
    double t = 720 * f * 0.02e-9;
    switch (std) {
    case 0: return cdeg(1, 180 - t);  /* short */
    case 1: return cdeg(1, -t);       /* open */
    case 2: return 0.003;             /* load */
    default: return 0.02;             /* thru or none: the partner port is matched */
    }
}

/* S11, S21, S12, S22 of channel's port with standard std (-1 none); errors unless corrected. */
static void sparams(double f, int std, int corrected, double complex S[4])
{
    S[0] = gamma_std(std, f);
    S[1] = S[2] = (std < 0 || std == 3) ? cdeg(pow(10, -Lpath(f) / 20), -360 * f * 0.5e-9) : 1e-4;
    S[3] = 0.02;
    if (!corrected) {
        S[0] = 0.03 + 0.966 * S[0];
        S[1] *= 0.966;
        S[2] *= 0.966;
        S[3] = 0.03 + 0.966 * S[3];
    }
}

static axrf_complex_t fmt_s(double complex z, int fmt)
{
    double m = cabs(z), a = wrap(carg(z) * 180 / M_PI);
    if (fmt == 0) return (axrf_complex_t){m, a};
    if (fmt == 1) return (axrf_complex_t){20 * log10(m > 1e-15 ? m : 1e-15), a};
    return (axrf_complex_t){creal(z), cimag(z)};
}

/* A captured wave for the raw arrays: amplitude from the level, phase from the result. */
static void wave(double *raw, uint32_t n, double dbm, double complex z)
{
    double amp = sqrt(100 * pow(10, (dbm - 30) / 10)) * cabs(z), ph = carg(z);
    for (uint32_t i = 0; raw && i < n; i++)
        raw[i] = amp * cos(2 * M_PI * i / 32 + ph);
}

/* Calibration state of one subsystem and mode as GetCalDataState bits. */
static uint32_t cal_bits(int ss, int mode)
{
    int set = 0, tot = 0;
    for (int c = ss * cps; c < (ss + 1) * cps; c++) {
        if (mode == 0 || mode == 3) { set += ch[c].src + ch[c].meas; tot += 2; }
        if (mode == 1 || mode == 3) { set += ch[c].vec; tot++; }
        if (mode == 2 || mode == 3) { set += ch[c].noise; tot++; }
    }
    return set == tot ? 0 : (set ? 0x40000 : 0x1000);
}

static void clear_setups(int c)
{
    ch[c].ntone = ch[c].if_set = ch[c].iq_set = ch[c].sp_set = ch[c].rl_set = 0;
    if (nfs.s == c || nfs.m == c)
        nfs.set = 0;
}

/* ================= AfAxrf / AfAXRF ================= */

int32_t afAXRF_InstallCallBacks(axrf_callbacks_t *h)
{
    lock();
    if (h && h->progress) cb_progress = h->progress;
    if (h && h->dialog) cb_dialog = h->dialog;
    return done(0);
}

int32_t afAXRF_UnInstallCallBacks(axrf_callbacks_t *h)
{
    lock();
    if (h && h->progress) cb_progress = NULL;
    if (h && h->dialog) cb_dialog = NULL;
    return done(0);
}

int32_t afAXRF_Initialize(void)
{
    const int T = 4;
    char path[512];
    lock();
    load_config();
    inited = check_open = fastpower = ses.open = ses.nch = ses.nf = nfs.set = 0;
    memset(ch, 0, sizeof ch);
    for (int k = 0; k < 3; k++) { /* the stored calibration, as a booting driver would load it */
        cal_path(k, path, sizeof path);
        read_cal(path, k);
    }
    axrf_progress_fn cb = cb_progress;
    for (int s = 0, n = nss; s < n; s++)
        for (int k = 1; k <= T; k++) {
            if (s == n - 1 && k == T)
                inited = 1; /* the app queries the library from inside the last callback */
            if (cb) {
                pthread_mutex_unlock(&mx);
                cb(k, T);
                pthread_mutex_lock(&mx);
            }
        }
    inited = 1;
    return done(0);
}

int32_t afAXRF_Close(void)
{
    lock();
    inited = check_open = ses.open = 0;
    for (int c = 0; c < MAXCH; c++)
        clear_setups(c);
    return done(0);
}

static const char *error_text(int32_t code)
{
    for (size_t i = 0; i < sizeof errors / sizeof errors[0]; i++)
        if (errors[i].code == code)
            return errors[i].text;
    return "Unknown error";
}

int32_t afAXRF_GetErrorMsgLength(int32_t code, uint32_t *len)
{
    if (len)
        *len = (uint32_t)strlen(error_text(code));
    return 0;
}

int32_t afAXRF_GetErrorMsg(int32_t code, char *buf, uint32_t len)
{
    if (buf && len > 0)
        snprintf(buf, len, "%s", error_text(code));
    return 0;
}

int32_t afAXRF_GetNumSubSystems(void) { lock(); return done(nss); }

int32_t afAXRF_SetFastPowerMode(int32_t dig, int32_t state)
{
    lock();
    CHECK(dig == 0, E_DIGITIZER);
    fastpower = state != 0;
    return done(0);
}

int32_t afAXRF_SetFastPowerSampleFrequency(int32_t c, int32_t dig, double fs)
{
    lock();
    CHECK(dig == 0, E_DIGITIZER);
    CHECK(valid_ch(c), E_CHANNEL);
    ch[c].fast_fs = fs;
    return done(0);
}

int32_t afAXRF_ReferencePlaneExtensionEnable(int32_t on) { lock(); refplane = on != 0; return done(0); }

int32_t afAXRF_ResetRfPortModule(int32_t c)
{
    lock();
    CHECK(valid_ch(c), E_CHANNEL);
    clear_setups(c);
    return done(0);
}

int32_t afAXRF_SetMeasureSamples(int32_t dig, uint32_t n)
{
    lock();
    CHECK(dig == 0, E_DIGITIZER);
    CHECK(n >= 1 && n <= 65536, E_PARAM);
    samples = n;
    return done(0);
}

int32_t afAXRF_Isolate(int32_t c)
{
    lock();
    CHECK(inited, E_NOTINIT);
    CHECK(valid_ch(c), E_CHANNEL);
    ch[c].ntone = 0;
    return done(0);
}

static int32_t source(int32_t c, int n, const double *lvl, const double *f)
{
    CHECK(inited, E_NOTINIT);
    CHECK(valid_ch(c), E_CHANNEL);
    for (int k = 0; k < n; k++) {
        CHECK(f[k] >= 50e6 && f[k] <= 6e9, E_FREQ);
        CHECK(lvl[k] >= -130 && lvl[k] <= 20, E_LEVEL);
    }
    ch[c].ntone = n;
    memcpy(ch[c].lvl, lvl, n * sizeof *lvl);
    memcpy(ch[c].f, f, n * sizeof *f);
    return done(0);
}

int32_t afAXRF_Source(int32_t c, double lvl, double f)
{
    lock();
    return source(c, 1, &lvl, &f);
}

int32_t afAXRF_SourceTwoTone(int32_t c, double l1, double f1, double l2, double f2)
{
    double l[2] = {l1, l2}, f[2] = {f1, f2};
    lock();
    return source(c, 2, l, f);
}

/* Common checks of the receiver calls: initialised, digitizer 0, channel in range. */
#define RX_CHECKS(c, dig) do { CHECK(inited, E_NOTINIT); CHECK((dig) == 0, E_DIGITIZER); \
                               CHECK(valid_ch(c), E_CHANNEL); } while (0)

int32_t afAXRF_MeasureSetupIF(int32_t c, int32_t dig, double lvl, double f)
{
    lock();
    RX_CHECKS(c, dig);
    ch[c].if_set = 1;
    ch[c].if_f = f;
    return done(0);
}

int32_t afAXRF_MeasureIFTriggerArm(int32_t c, int32_t dig, int32_t src, int32_t pol, double tmo)
{
    lock();
    RX_CHECKS(c, dig);
    CHECK(ch[c].if_set, E_NOSETUP);
    return done(0);
}

int32_t afAXRF_MeasureIF(int32_t c, int32_t dig, double *p)
{
    lock();
    RX_CHECKS(c, dig);
    CHECK(ch[c].if_set, E_NOSETUP);
    CHECK(p, E_PARAM);
    *p = power(c, ch[c].if_f, 1e6);
    return done(0);
}

int32_t afAXRF_MeasureIFWithSamples(int32_t c, int32_t dig, int32_t dom, double *p, double *data)
{
    lock();
    RX_CHECKS(c, dig);
    CHECK(ch[c].if_set, E_NOSETUP);
    CHECK(p, E_PARAM);
    int n = (int)(samples / 2); /* the caller's array holds exactly samples/2 values */
    double fm = ch[c].if_f;
    *p = power(c, fm, 1e6);
    if (data && n > 0) {
        if (dom == 1) {
            trace(c, fm, fm - (n / 2) * (10e6 / n), 10e6 / n, n, data);
        } else {
            for (int i = 0; i < n; i++)
                data[i] = sqrt(100 * pow(10, (*p - 30) / 10)) * sin(2 * M_PI * i / 16);
        }
    }
    return done(0);
}

int32_t afAXRF_MeasureSetupIQ(int32_t c, int32_t dig, double lvl, double f, double fs, double rbw,
                              double span, uint32_t *n)
{
    lock();
    RX_CHECKS(c, dig);
    CHECK(span >= 0, E_PARAM);
    double k = rbw > 0 ? floor(span / rbw) + 1 : 1001;
    ch[c].iq_n = (int32_t)(k < 2 ? 2 : (k > 16384 ? 16384 : k));
    ch[c].iq_set = 1;
    ch[c].iq_f = f;
    ch[c].iq_span = span;
    if (n)
        *n = (uint32_t)ch[c].iq_n;
    return done(0);
}

int32_t afAXRF_MeasureIQTriggerArm(int32_t c, int32_t dig, int32_t n, int32_t src, int32_t pol, double tmo)
{
    lock();
    RX_CHECKS(c, dig);
    CHECK(ch[c].iq_set, E_IQNOTSET);
    return done(0);
}

int32_t afAXRF_MeasureIQ(int32_t c, int32_t dig, double *p)
{
    lock();
    RX_CHECKS(c, dig);
    CHECK(ch[c].iq_set, E_IQNOTSET);
    CHECK(p, E_PARAM);
    *p = power(c, ch[c].iq_f, ch[c].iq_span > 0 ? ch[c].iq_span : 1e6);
    return done(0);
}

int32_t afAXRF_GetNumberOfIQTraceDataPoints(int32_t c, int32_t dig, int32_t *n)
{
    lock();
    RX_CHECKS(c, dig);
    CHECK(ch[c].iq_set, E_IQNOTSET);
    CHECK(n, E_PARAM);
    *n = ch[c].iq_n;
    return done(0);
}

int32_t afAXRF_GetIQTraceData(int32_t c, int32_t dig, double *x, double *y, uint32_t n)
{
    lock();
    RX_CHECKS(c, dig);
    CHECK(ch[c].iq_set, E_IQNOTSET);
    CHECK(x && y, E_PARAM);
    double span = ch[c].iq_span, dx = n > 1 ? span / (n - 1) : 1, x0 = ch[c].iq_f - (n > 1 ? span / 2 : 0);
    for (uint32_t i = 0; i < n; i++)
        x[i] = (x0 + i * (n > 1 ? dx : 0)) / 1e3; /* kHz */
    trace(c, ch[c].iq_f, x0, dx, (int)n, y);
    return done(0);
}

int32_t afAXRF_MeasureSparametersSetup(int32_t c, int32_t dig, double ls, double lm, double f)
{
    lock();
    RX_CHECKS(c, dig);
    CHECK(f >= 50e6 && f <= 6e9, E_FREQ);
    ch[c].sp_set = 1;
    ch[c].sp_ls = ls;
    ch[c].sp_f = f;
    return done(0);
}

int32_t afAXRF_MeasureSparameters(int32_t c, int32_t dig, int32_t fmt, axrf_complex_t *res, double *raw)
{
    lock();
    RX_CHECKS(c, dig);
    CHECK(ch[c].sp_set, E_NOSETUP);
    CHECK(res && fmt >= 0 && fmt <= 2, E_PARAM);
    double complex S[4];
    sparams(ch[c].sp_f, port_std(c), ch[c].vec, S);
    for (int i = 0; i < 4; i++)
        res[i] = fmt_s(S[i], fmt);
    if (raw) { /* 6*samples: incident, reflected and transmitted waves */
        wave(raw, 2 * samples, ch[c].sp_ls, 1);
        wave(raw + 2 * samples, 2 * samples, ch[c].sp_ls, S[0]);
        wave(raw + 4 * samples, 2 * samples, ch[c].sp_ls, S[1]);
    }
    return done(0);
}

int32_t afAXRF_MeasureReturnLossSetup(int32_t c, int32_t dig, double ls, double f)
{
    lock();
    RX_CHECKS(c, dig);
    CHECK(f >= 50e6 && f <= 6e9, E_FREQ);
    ch[c].rl_set = 1;
    ch[c].rl_ls = ls;
    ch[c].rl_f = f;
    return done(0);
}

int32_t afAXRF_MeasureReturnLoss(int32_t c, int32_t dig, int32_t fmt, axrf_complex_t *res, double *raw)
{
    lock();
    RX_CHECKS(c, dig);
    CHECK(ch[c].rl_set, E_NOSETUP);
    CHECK(res && fmt >= 0 && fmt <= 2, E_PARAM);
    double complex S[4];
    sparams(ch[c].rl_f, port_std(c), ch[c].vec, S);
    double g = cabs(S[0]), a = wrap(carg(S[0]) * 180 / M_PI);
    if (fmt == 0)
        *res = (axrf_complex_t){g >= 1 ? 999 : fmin((1 + g) / (1 - g), 999), 0};
    else if (fmt == 1)
        *res = (axrf_complex_t){-20 * log10(g > 1e-15 ? g : 1e-15), a};
    else
        *res = (axrf_complex_t){g, a};
    wave(raw, 2 * samples, ch[c].rl_ls, S[0]); /* 2*samples: the reflected wave */
    return done(0);
}

int32_t afAXRF_MeasureNoiseFigureSetup(int32_t s, int32_t m, int32_t dig, double f, int32_t pts)
{
    lock();
    RX_CHECKS(s, dig);
    CHECK(valid_ch(m), E_CHANNEL);
    CHECK(s != m, E_PARAM);
    CHECK(f >= 50e6 && f <= 6e9, E_FREQ);
    nfs.set = 1;
    nfs.s = s;
    nfs.m = m;
    nfs.f = f;
    return done(0);
}

int32_t afAXRF_MeasureNoiseFigureYFactor(int32_t s, int32_t m, int32_t dig, int32_t ave, double *nf, double *gain)
{
    lock();
    RX_CHECKS(s, dig);
    CHECK(valid_ch(m), E_CHANNEL);
    CHECK(nfs.set && nfs.s == s && nfs.m == m, E_NOSETUP);
    CHECK(nf && gain, E_PARAM);
    if (hears(m, s)) {
        *gain = -Lpath(nfs.f);
        *nf = Lpath(nfs.f) + (ch[m].noise ? 0 : 2.0);
    } else {
        *gain = -80;
        *nf = 80;
    }
    return done(0);
}

int32_t afAXRF_WriteCalData(int32_t ss, const char *scalar, const char *vector, const char *noise)
{
    const char *f[3] = {scalar, vector, noise};
    int32_t rc = 0;
    lock();
    CHECK(ss >= 0 && ss < nss, E_SUBSYS);
    for (int k = 0; k < 3 && !rc; k++)
        if (f[k] && *f[k])
            rc = write_cal(f[k], k);
    return done(rc);
}

int32_t afAXRF_ReadCalData(int32_t ss, const char *scalar, const char *vector, const char *noise)
{
    const char *f[3] = {scalar, vector, noise};
    int32_t rc = 0;
    lock();
    CHECK(ss >= 0 && ss < nss, E_SUBSYS);
    for (int k = 0; k < 3 && !rc; k++)
        if (f[k] && *f[k])
            rc = read_cal(f[k], k);
    return done(rc);
}

int32_t afAXRF_ClearCalData(int32_t ss, int32_t which) /* 0 all, 1 scalar, 2 vector, 3 noise */
{
    lock();
    CHECK(ss >= 0 && ss < nss, E_SUBSYS);
    CHECK(which >= 0 && which <= 3, E_PARAM);
    for (int c = 0; c < MAXCH; c++) {
        if (which == 0 || which == 1) ch[c].src = ch[c].meas = 0;
        if (which == 0 || which == 2) ch[c].vec = 0;
        if (which == 0 || which == 3) ch[c].noise = 0;
    }
    return done(0);
}

int32_t afAXRF_GetNumGenerators(int32_t ss)
{
    lock();
    return done(ss >= 0 && ss < nss ? P->gens : 0);
}

int32_t afAXRF_GetNumRFPortModules(int32_t ss)
{
    lock();
    int n = cps / ports_per_module();
    return done(ss >= 0 && ss < nss ? (n < 1 ? 1 : (n > 4 ? 4 : n)) : 0);
}

int32_t afAXRF_GetNumDigitizers(int32_t ss) { return 1; }

int32_t afAXRF_GetCalDataState(uint32_t ss, int32_t mode, uint32_t *bits)
{
    lock();
    CHECK(ss < (uint32_t)nss, E_SUBSYS);
    CHECK(bits && mode >= 0 && mode <= 3, E_PARAM);
    *bits = cal_bits((int)ss, mode);
    return done(0);
}

int32_t afAXRF_GetCalDataFilePath(int32_t mode, char *buf, int32_t len)
{
    char path[512];
    lock();
    CHECK(mode >= 0 && mode <= 2, E_PARAM);
    cal_path(mode, path, sizeof path);
    CHECK(buf && len > (int32_t)strlen(path), -4);
    strcpy(buf, path);
    return done(0);
}

/* ---- calibration session ---- */

int32_t afAXRFCalibrate_Initialize(int32_t ss, int32_t mode, int32_t append, int32_t acl)
{
    lock();
    CHECK(inited, E_NOTINIT);
    CHECK(ss >= 0 && ss < nss, E_SUBSYS);
    CHECK(mode >= 0 && mode <= 3, E_PARAM);
    ses.open = 1;
    ses.mode = mode;
    ses.acl = acl;
    ses.last_std = ses.last_ch = -1;
    for (int c = ss * cps; c < (ss + 1) * cps; c++) {
        ch[c].psrc = ch[c].pmeas = ch[c].pvec = ch[c].pnoise = 0;
        if (append)
            continue;
        if (mode == 0 || mode == 3) ch[c].src = ch[c].meas = 0;
        if (mode == 1 || mode == 3) ch[c].vec = 0;
        if (mode == 2 || mode == 3) ch[c].noise = 0;
    }
    return done(0);
}

int32_t afAXRFCalibrate_Close(void)
{
    lock();
    ses.open = ses.nch = ses.nf = 0;
    return done(0);
}

int32_t afAXRFCalibrate_SetFrequencyList(const double *f, int32_t n)
{
    lock();
    CHECK(f && n >= 1 && n <= MAXFREQ, E_PARAM);
    memcpy(ses.freqs, f, n * sizeof *f);
    ses.nf = n;
    return done(0);
}

int32_t afAXRFCalibrate_SetChannelList(const int32_t *c, int32_t n)
{
    lock();
    CHECK(c && n >= 1 && n <= MAXCH, E_PARAM);
    for (int i = 0; i < n; i++)
        CHECK(valid_ch(c[i]), E_CHANNEL);
    memcpy(ses.chans, c, n * sizeof *c);
    ses.nch = n;
    return done(0);
}

static int32_t ranges(uint32_t ss, uint32_t *n, uint32_t count)
{
    lock();
    CHECK(ss < (uint32_t)nss, E_SUBSYS);
    CHECK(n, E_PARAM);
    *n = count;
    return done(0);
}
int32_t afAXRFCalibrate_GetNumberOfSourceRanges(uint32_t ss, uint32_t *n) { return ranges(ss, n, 2); }
int32_t afAXRFCalibrate_GetNumberOfMeasureRanges(uint32_t ss, uint32_t *n) { return ranges(ss, n, 3); }
int32_t afAXRFCalibrate_GetNumberOfVectorRanges(uint32_t ss, uint32_t *n) { return ranges(ss, n, 2); }

/* Session, channel-index, frequency-index (unless NOF) and range checks; c = channel number. */
#define NOF UINT32_MAX
#define SES_CHECKS(ci, fi, r, nr) do { CHECK(ses.open, E_NOSESSION); CHECK((ci) < (uint32_t)ses.nch, E_CHIDX); \
        CHECK((fi) == NOF || (fi) < (uint32_t)ses.nf, E_FIDX); CHECK((r) < (nr), E_RANGE); } while (0)

/* Limits: index 0 brackets the result (dBm), index 1 the factor (dB). */
static int32_t limits(double res, double nominal, double fac, double *lo, double *hi)
{
    if (lo) { lo[0] = nominal - 5; lo[1] = -5; }
    if (hi) { hi[0] = nominal + 5; hi[1] = 5; }
    return fabs(res - nominal) <= 5 && fabs(fac) <= 5;
}

int32_t afAXRFCalibrate_CalibrateSourcePath(uint32_t ci, uint32_t dig, int32_t src, uint32_t r, uint32_t fi,
                                            double *res, double *fac, double *lo, double *hi, int32_t *pf)
{
    lock();
    SES_CHECKS(ci, fi, r, 2);
    CHECK(res && fac, E_PARAM);
    acquire();
    int c = ses.chans[ci];
    double f = ses.freqs[fi], err = -(0.5 + 0.1 * c + 0.2 * f / 1e9), ls = -20.0 * r;
    *res = ls + err;
    *fac = -err;
    int ok = limits(*res, ls, *fac, lo, hi);
    if (pf)
        *pf = ok;
    ch[c].psrc = 1;
    return done(0);
}

int32_t afAXRFCalibrate_MeasureCalLevel(uint32_t ci, uint32_t r, uint32_t fi, double *lvl, double *lo,
                                        double *hi, int32_t *pf)
{
    lock();
    SES_CHECKS(ci, fi, r, 3);
    CHECK(lvl, E_PARAM);
    acquire();
    double nominal = -20.0 * r - 5;
    *lvl = nominal - 0.2; /* what the power meter reads of the cal source */
    if (lo) lo[0] = lo[1] = nominal - 1;
    if (hi) hi[0] = hi[1] = nominal + 1;
    if (pf)
        *pf = fabs(*lvl - nominal) <= 1;
    return done(0);
}

int32_t afAXRFCalibrate_CalibrateMeasurePath(uint32_t ci, uint32_t dig, uint32_t r, uint32_t fi, double actual,
                                             double *res, double *fac, double *lo, double *hi, int32_t *pf)
{
    lock();
    SES_CHECKS(ci, fi, r, 3);
    CHECK(res && fac, E_PARAM);
    acquire();
    int c = ses.chans[ci];
    double err = -(1.0 + 0.1 * c + 0.3 * ses.freqs[fi] / 1e9);
    *res = actual + err;
    *fac = -err;
    int ok = limits(*res, actual, *fac, lo, hi);
    if (pf)
        *pf = ok;
    ch[c].pmeas = 1;
    return done(0);
}

int32_t afAXRFCalibrate_GetChannelNum(uint32_t ci, uint32_t *c)
{
    lock();
    CHECK(ci < (uint32_t)ses.nch, E_CHIDX);
    CHECK(c, E_PARAM);
    *c = (uint32_t)ses.chans[ci];
    return done(0);
}

int32_t afAXRFCalibrate_GetFrequency(uint32_t fi, double *f)
{
    lock();
    CHECK(fi < (uint32_t)ses.nf, E_FIDX);
    CHECK(f, E_PARAM);
    *f = ses.freqs[fi];
    return done(0);
}

int32_t afAXRFCalibrate_GetMeasureLevel(uint32_t ci, uint32_t r, double *lvl)
{
    lock();
    SES_CHECKS(ci, NOF, r, 3);
    CHECK(lvl, E_PARAM);
    *lvl = -20.0 * r;
    return done(0);
}

int32_t afAXRFCalibrate_GetMeasureSourceLevel(uint32_t ci, uint32_t r, uint32_t fi, double *lvl)
{
    lock();
    SES_CHECKS(ci, fi, r, 3);
    CHECK(lvl, E_PARAM);
    *lvl = -20.0 * r - 5;
    return done(0);
}

/* Without AutoCal the user connects the calibration hardware by hand: asks through the dialog
 * callback (0 = OK), with the lock released around the call. */
static int ask(const char *title, const char *msg)
{
    const char *e = getenv("AXRFSIM_DIALOG");
    axrf_dialog_fn dlg = cb_dialog;
    if (ses.acl || !dlg || (e && !strcmp(e, "auto")))
        return 0;
    pthread_mutex_unlock(&mx);
    int answer = dlg(title, msg);
    pthread_mutex_lock(&mx);
    return answer;
}

int32_t afAXRFCalibrate_CalibrateVector(uint32_t ci, uint32_t dig, uint32_t r, uint32_t fi, int32_t std,
                                        axrf_complex_t *res, int32_t *over, double *raw)
{
    static const char *const names[4] = {"SHORT", "OPEN", "LOAD", "THRU"};
    lock();
    SES_CHECKS(ci, fi, r, 2);
    CHECK(res && std >= 0 && std <= 3, E_PARAM);
    int c = ses.chans[ci];
    if (std != ses.last_std || c != ses.last_ch) {
        char msg[80];
        snprintf(msg, sizeof msg, "Connect %s standard to channel %d", names[std], c + 1);
        CHECK(ask("Vector calibration", msg) == 0, E_ABORTED);
    }
    ses.last_std = std;
    ses.last_ch = c;
    acquire();
    double complex S[4];
    sparams(ses.freqs[fi], std, 0, S);
    for (int i = 0; i < 4; i++)
        res[i] = fmt_s(S[i], 0);
    if (over)
        *over = 0;
    wave(raw, 12288, -10.0 - 20 * r, S[0]);
    ch[c].pvec |= 1 << std;
    return done(0);
}

int32_t afAXRFCalibrate_GetVectorMeasCalLevel(uint32_t ci, uint32_t dig, uint32_t r, double *lvl)
{
    lock();
    SES_CHECKS(ci, NOF, r, 2);
    CHECK(lvl, E_PARAM);
    *lvl = -10.0 - 20 * r;
    return done(0);
}

int32_t afAXRFCalibrate_Complete(uint32_t ss, int32_t mode, int32_t rm) /* rm: 0 live, 1 save, 2 discard */
{
    char path[512];
    int32_t rc = 0;
    lock();
    CHECK(ss < (uint32_t)nss, E_SUBSYS);
    CHECK(mode >= 0 && mode <= 3 && rm >= 0 && rm <= 2, E_PARAM);
    CHECK(ses.open, E_NOSESSION);
    int sc = mode == 0 || mode == 3, vc = mode == 1 || mode == 3, nc = mode == 2 || mode == 3;
    for (int c = ss * cps; c < (int)(ss + 1) * cps; c++) {
        if (rm != 2) {
            if (sc) { ch[c].src |= ch[c].psrc; ch[c].meas |= ch[c].pmeas; }
            if (vc && ch[c].pvec == 15) ch[c].vec = 1;
            if (nc) ch[c].noise |= ch[c].pnoise;
        }
        if (sc) ch[c].psrc = ch[c].pmeas = 0;
        if (vc) ch[c].pvec = 0;
        if (nc) ch[c].pnoise = 0;
    }
    for (int k = 0; rm == 1 && k < 3 && !rc; k++)
        if (mode == k || mode == 3) {
            cal_path(k, path, sizeof path);
            rc = write_cal(path, k);
        }
    return done(rc);
}

int32_t afAXRFCalibrate_CalibrateNoise(uint32_t ci, uint32_t dig, uint32_t fi, int32_t nm, double *w)
{
    lock();
    SES_CHECKS(ci, fi, 0, 1);
    CHECK(w && nm >= 0 && nm <= 3, E_PARAM);
    int c = ses.chans[ci];
    if (c != ses.last_ch) {
        char msg[80];
        snprintf(msg, sizeof msg, "Connect noise source to channel %d", c + 1);
        CHECK(ask("Noise calibration", msg) == 0, E_ABORTED);
    }
    ses.last_ch = c;
    acquire();
    /* Modes 0/1 (reference, source off/on): the source straight into the receiver, in W.
     * Modes 2/3 (cal): through the port path, relative to the reference with the source on. */
    double f = ses.freqs[fi];
    *w = nm < 2 ? noise_power(c, f, nm & 1, 0) : noise_power(c, f, nm & 1, 1) / noise_power(c, f, 1, 0);
    ch[c].pnoise = 1;
    return done(0);
}

int32_t afAXRFCalibrate_GetNoiseENR(uint32_t ci, uint32_t dig, uint32_t fi, double *e)
{
    lock();
    SES_CHECKS(ci, fi, 0, 1);
    CHECK(e, E_PARAM);
    *e = enr(ses.freqs[fi]);
    return done(0);
}

/* ---- checker ---- */

int32_t afAXRFCheck_Initialize(int32_t acl)
{
    lock();
    CHECK(inited, E_NOTINIT);
    check_open = 1;
    return done(0);
}

int32_t afAXRFCheck_Close(void) { lock(); check_open = 0; return done(0); }

int32_t afAXRFCheck_FreqStd(int32_t ss, axrf_subsys_fstd_t *st)
{
    lock();
    CHECK(check_open, E_NOCHECK);
    CHECK(ss >= 0 && ss < nss, E_SUBSYS);
    CHECK(st, E_PARAM);
    axrf_fstd_t ok = {1, 1};
    *st = (axrf_subsys_fstd_t){ok, ok, ok, ok};
    return done(0);
}

/* The mux's k-th output is cabled to the k-th port module slot of the chassis. */
static int cabled_slot(int k)
{
    for (int i = 0; i < P->nslots; i++)
        if ((P->type[i] == TVDRPM || P->type[i] == AFQRPM) && k-- == 0)
            return P->slot[i];
    return 0;
}

/* A port module passes when the configuration puts it in the slot its cable reaches. */
int32_t afAXRFCheck_RFPortConnection(int32_t ss, uint32_t dig, int32_t *tx, uint32_t ntx, int32_t *pm, uint32_t npm)
{
    lock();
    CHECK(check_open, E_NOCHECK);
    CHECK(ss >= 0 && ss < nss, E_SUBSYS);
    for (uint32_t i = 0; tx && i < ntx; i++)
        tx[i] = 1;
    for (uint32_t i = 0; pm && i < npm; i++)
        pm[i] = i >= 4 || !pm_slot[ss][i] || pm_slot[ss][i] == cabled_slot((int)i);
    return done(0);
}

int32_t afAXRFCheck_RFPortAtten(int32_t ss, uint32_t dig, const int32_t *rfpm, uint32_t nrf, int32_t *att, uint32_t natt)
{
    lock();
    CHECK(check_open, E_NOCHECK);
    CHECK(ss >= 0 && ss < nss, E_SUBSYS);
    CHECK(nrf > 0 && natt >= nrf && rfpm && att, E_PARAM);
    for (uint32_t i = 0; i < natt; i++)
        att[i] = rfpm[i / (natt / nrf)] ? 1 : 0;
    return done(0);
}

/* ================= AXRFDevices: 0 ok, 1 buffer too small, 2 bad chassis, 3 bad slot ================= */

int32_t GetChassisIdCount(uint32_t *n)
{
    lock();
    CHECK(n, 4);
    *n = (uint32_t)P->nchassis;
    return done(0);
}

int32_t GetChassisIds(uint32_t *ids, uint32_t *n)
{
    lock();
    CHECK(ids && n, 4);
    uint32_t cap = *n;
    for (uint32_t i = 0; i < cap && i < (uint32_t)P->nchassis; i++)
        ids[i] = i + 1;
    *n = (uint32_t)P->nchassis;
    return done(cap < *n ? 1 : 0);
}

int32_t GetChassisSlotCount(uint32_t chs, uint32_t *n)
{
    lock();
    CHECK(chs >= 1 && chs <= (uint32_t)P->nchassis, 2);
    CHECK(n, 4);
    *n = (uint32_t)P->nslots;
    return done(0);
}

int32_t GetChassisSlotIds(uint32_t chs, uint32_t *slots, uint32_t *n)
{
    lock();
    CHECK(chs >= 1 && chs <= (uint32_t)P->nchassis, 2);
    CHECK(slots && n, 4);
    uint32_t cap = *n;
    for (uint32_t i = 0; i < cap && i < (uint32_t)P->nslots; i++)
        slots[i] = P->slot[i];
    *n = (uint32_t)P->nslots;
    return done(cap < *n ? 1 : 0);
}

static int put(char *dst, uint32_t *len, const char *src)
{
    uint32_t need = (uint32_t)strlen(src) + 1;
    if (!dst || !len)
        return 0;
    if (*len < need) {
        *len = need;
        return 1;
    }
    memcpy(dst, src, need);
    *len = need - 1;
    return 0;
}

int32_t GetDeviceInfo(uint32_t chs, uint32_t slot, int32_t *type, uint16_t *model, char *name, uint32_t *nlen,
                      char *res, uint32_t *rlen)
{
    int t = 0;
    char nm[64], rs[64];
    lock();
    CHECK(chs >= 1 && chs <= (uint32_t)P->nchassis, 2);
    for (int i = 0; i < P->nslots; i++)
        if (P->slot[i] == slot)
            t = P->type[i];
    if (type)
        *type = t;
    CHECK(t, 3);
    if (model)
        *model = (uint16_t)(0x100 + t);
    snprintf(nm, sizeof nm, "SIM %s SN%u", type_names[t], 10000 + chs * 100 + slot);
    snprintf(rs, sizeof rs, "SIM::%u::%u::INSTR", chs, slot);
    int small = put(name, nlen, nm);
    small |= put(res, rlen, rs);
    return done(small);
}

/* ================= TevAutoCal: 0 success (errors would be -1..-6; none are simulated) ================= */

int32_t TevACL_Init(int32_t noACL)
{
    lock();
    acl_on = !noACL;
    memset(acl_conn, -1, sizeof acl_conn);
    memset(acl_std, -1, sizeof acl_std);
    return done(0);
}

int32_t TevACL_Close(void)
{
    lock();
    acl_on = 0;
    memset(acl_conn, -1, sizeof acl_conn);
    memset(acl_std, -1, sizeof acl_std);
    return done(0);
}

static void acl_disconnect(int p)
{
    if (acl_conn[p] >= 0)
        acl_conn[acl_conn[p]] = -1;
    acl_conn[p] = -1;
}

int32_t TevACL_ConnectStandard(int32_t port, int32_t std)
{
    lock();
    acl_disconnect((uint32_t)port % 8);
    acl_std[(uint32_t)port % 8] = std;
    return done(0);
}

int32_t TevACL_ReadActualStandards(int32_t std, int32_t nch) { return 0; }

int32_t TevACL_CorrectResult(int32_t port, double f, double *r)
{
    if (r)
        *r += Lpath(f);
    return 0;
}

int32_t TevACL_ConnectChannels(int32_t p1, int32_t p2)
{
    lock();
    p1 = (int32_t)((uint32_t)p1 % 8);
    p2 = (int32_t)((uint32_t)p2 % 8);
    acl_disconnect(p1);
    acl_disconnect(p2);
    acl_std[p1] = acl_std[p2] = -1;
    if (p1 != p2) {
        acl_conn[p1] = p2;
        acl_conn[p2] = p1;
    }
    return done(0);
}
