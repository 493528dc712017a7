/*
 * Stand-in for the native platform SDK "NimbleCInterface" (sign-in, purchases, friends,
 * presence, messaging, tracking, push) that the NimbleBridge_* classes of 006_IxlaRia call through
 * P/Invoke. It exports every entry point their DllImports name and keeps everything in memory:
 *  - sign-in: initialize() makes the anonymous persona of the secret given and an access token;
 *    the identity is READY at once and the status listeners are told so afterwards;
 *  - network status OK; age compliance from the stored birthdate (13 years and older);
 *  - friends, invitations, presence and messages of the local persona and of the other users
 *    this process knows (added with NimbleStub_addUser);
 *  - the store's catalog holds the cash SKUs of the catalog the app ships, under their ids on the
 *    device's store; purchases answer unpaid (error 20000, nothing charged) unless a test calls
 *    NimbleStub_setPurchasesPaid(1);
 *  - Facebook, Game Center, Google and the email account report "not logged in";
 *  - push registration fails (no push service reaches this machine);
 *  - a device id from the host name; players under 13 are not age compliant;
 *  - tracking events and log lines go to stdout.
 * Callbacks never run inside the call: they come afterwards from the stand-in's own SDK thread.
 * Strings returned by value are strdup'ed (the managed marshaller frees them); handles passed to a
 * callback are fresh copies that the managed wrappers dispose.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

/* ------------------------------------------------------------------------------------------ */
/* common                                                                                     */
/* ------------------------------------------------------------------------------------------ */

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
#define LOCK() pthread_mutex_lock(&g_lock)
#define UNLOCK() pthread_mutex_unlock(&g_lock)

static char *sdup(const char *s) { return s ? strdup(s) : NULL; }

static char *sfmt(const char *fmt, ...) {
    char *out = NULL;
    va_list args;
    va_start(args, fmt);
    if (vasprintf(&out, fmt, args) < 0) out = NULL;
    va_end(args);
    return out;
}

static int seq_next(void) {
    static int seq = 0;
    return __sync_add_and_fetch(&seq, 1);
}

static long long now_ms(void) {
    struct timespec ts;
    clock_gettime(CLOCK_REALTIME, &ts);
    return (long long)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

/* a NULL-terminated char* array */
static int strv_len(char **v) { int n = 0; while (v && v[n]) n++; return n; }
static char **strv_new(int n) { return (char **)calloc((size_t)n + 1, sizeof(char *)); }
static char **strv_copy(char **v) {
    int n = strv_len(v);
    char **out = strv_new(n);
    for (int i = 0; i < n; i++) out[i] = strdup(v[i]);
    return out;
}
static void strv_free(char **v) {
    if (!v) return;
    for (int i = 0; v[i]; i++) free(v[i]);
    free(v);
}

/* the managed NimbleBridge_Map */
typedef struct { int length; char **keys; char **values; } NMap;

static NMap *map_new(int n) {
    NMap *m = (NMap *)calloc(1, sizeof(NMap));
    m->keys = strv_new(n);
    m->values = strv_new(n);
    return m;
}
static void map_put(NMap *m, const char *k, const char *v) {
    m->keys[m->length] = strdup(k);
    m->values[m->length] = strdup(v ? v : "");
    m->length++;
}
static void map_free(NMap *m) {
    if (!m) return;
    strv_free(m->keys);
    strv_free(m->values);
    free(m);
}

/* errors: each pointer handed out is owned by the receiver (NimbleBridge_Error disposes it) */
typedef struct NError { int code; char *domain; char *reason; struct NError *cause; } NError;

static NError *err_new(const char *domain, int code, const char *reason) {
    NError *e = (NError *)calloc(1, sizeof(NError));
    e->code = code;
    e->domain = sdup(domain);
    e->reason = sdup(reason);
    return e;
}
static NError *err_copy(const NError *e) {
    if (!e) return NULL;
    NError *c = err_new(e->domain, e->code, e->reason);
    c->cause = err_copy(e->cause);
    return c;
}
EXPORT void NimbleBridge_Error_dispose(NError *e) {
    if (!e) return;
    NimbleBridge_Error_dispose(e->cause);
    free(e->domain);
    free(e->reason);
    free(e);
}
EXPORT int NimbleBridge_Error_getCode(NError *e) { return e ? e->code : 0; }
EXPORT char *NimbleBridge_Error_getReason(NError *e) { return e ? sdup(e->reason) : NULL; }
EXPORT char *NimbleBridge_Error_getDomain(NError *e) { return e ? sdup(e->domain) : NULL; }
EXPORT NError *NimbleBridge_Error_getCause(NError *e) { return e ? err_copy(e->cause) : NULL; }

#define NEXUS_DOMAIN "NexusError"
#define FRIENDS_DOMAIN "Friends2Error"
#define MESSAGING_DOMAIN "MessagingError"
#define SOCIAL_DOMAIN "SocialConnectorError"
#define MTX_DOMAIN "MTXError"

/* ------------------------------------------------------------------------------------------ */
/* the SDK thread: every callback is a job run after the call that queued it has returned      */
/* ------------------------------------------------------------------------------------------ */

typedef struct Job {
    void (*run)(struct Job *job);
    void *cb;
    void *data;
    void *p[4];
    int n[4];
    char *s[4];
    struct Job *next;
} Job;

static pthread_mutex_t g_queue_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t g_queue_cond = PTHREAD_COND_INITIALIZER;
static Job *g_queue_head, *g_queue_tail;
static pthread_once_t g_thread_once = PTHREAD_ONCE_INIT;

static void *sdk_thread(void *unused) {
    (void)unused;
    for (;;) {
        pthread_mutex_lock(&g_queue_lock);
        while (!g_queue_head) pthread_cond_wait(&g_queue_cond, &g_queue_lock);
        Job *job = g_queue_head;
        g_queue_head = job->next;
        if (!g_queue_head) g_queue_tail = NULL;
        pthread_mutex_unlock(&g_queue_lock);

        job->run(job);
        for (int i = 0; i < 4; i++) free(job->s[i]);
        free(job);
    }
    return NULL;
}

static void start_sdk_thread(void) {
    pthread_t thread;
    pthread_attr_t attr;
    pthread_attr_init(&attr);
    pthread_attr_setdetachstate(&attr, PTHREAD_CREATE_DETACHED);
    pthread_create(&thread, &attr, sdk_thread, NULL);
    pthread_attr_destroy(&attr);
}

static Job *job_new(void (*run)(Job *), void *cb, void *data) {
    Job *job = (Job *)calloc(1, sizeof(Job));
    job->run = run;
    job->cb = cb;
    job->data = data;
    return job;
}

static void post(Job *job) {
    pthread_once(&g_thread_once, start_sdk_thread);
    pthread_mutex_lock(&g_queue_lock);
    if (g_queue_tail) g_queue_tail->next = job; else g_queue_head = job;
    g_queue_tail = job;
    pthread_cond_signal(&g_queue_cond);
    pthread_mutex_unlock(&g_queue_lock);
}

/* callback(error, data) */
typedef void (*ErrorCb)(NError *error, void *data);
static void run_error_cb(Job *j) { ((ErrorCb)j->cb)((NError *)j->p[0], j->data); }
static void post_error_cb(void *cb, void *data, NError *error) {
    if (!cb) { NimbleBridge_Error_dispose(error); return; }
    Job *j = job_new(run_error_cb, cb, data);
    j->p[0] = error;
    post(j);
}

/* callback(string, error, data) */
typedef void (*StringErrorCb)(const char *s, NError *error, void *data);
static void run_string_error_cb(Job *j) { ((StringErrorCb)j->cb)(j->s[0], (NError *)j->p[0], j->data); }
static void post_string_error_cb(void *cb, void *data, char *s, NError *error) {
    Job *j = job_new(run_string_error_cb, cb, data);
    j->s[0] = s;
    j->p[0] = error;
    post(j);
}

/* listener lists: a listener is its own handle */
typedef struct Listener { void *cb; void *data; char *name; struct Listener *next; } Listener;

static Listener *listener_add(Listener **list, void *cb, void *data, const char *name) {
    Listener *l = (Listener *)calloc(1, sizeof(Listener));
    l->cb = cb;
    l->data = data;
    l->name = sdup(name);
    LOCK();
    l->next = *list;
    *list = l;
    UNLOCK();
    return l;
}

static void listener_remove(Listener **list, Listener *l) {
    LOCK();
    for (Listener **at = list; *at; at = &(*at)->next) {
        if (*at == l) { *at = l->next; free(l->name); free(l); break; }
    }
    UNLOCK();
}

/* one job per listener, each with the same int argument: callback(int, data) */
typedef void (*IntCb)(int value, void *data);
static void run_int_cb(Job *j) { ((IntCb)j->cb)(j->n[0], j->data); }
static void notify_int(Listener **list, int value) {
    LOCK();
    for (Listener *l = *list; l; l = l->next) {
        Job *j = job_new(run_int_cb, l->cb, l->data);
        j->n[0] = value;
        post(j);
    }
    UNLOCK();
}

/* ------------------------------------------------------------------------------------------ */
/* log, tracking, network, notification center, configuration, age compliance                 */
/* ------------------------------------------------------------------------------------------ */

static int g_log_threshold = 300;

static const char *level_name(int level) {
    if (level >= 500) return "ERROR";
    if (level >= 400) return "WARN";
    if (level >= 300) return "INFO";
    if (level >= 200) return "DEBUG";
    return "VERBOSE";
}

EXPORT void NimbleBridge_Log_writeLog(int level, const char *message) {
    if (level < g_log_threshold) return;
    printf("[Nimble %s] %s\n", level_name(level), message ? message : "");
    fflush(stdout);
}
EXPORT int NimbleBridge_Log_getThreshold(void) { return g_log_threshold; }
EXPORT void NimbleBridge_Log_setThreshold(int level) { g_log_threshold = level; }

static int g_tracking_enabled = 1;
static NMap *g_session_values;

EXPORT void NimbleBridge_Tracking_logEvent(const char *type, NMap *parameters) {
    if (!g_tracking_enabled) return;
    LOCK();
    printf("[Nimble tracking] %s", type ? type : "");
    for (int i = 0; parameters && i < parameters->length; i++)
        printf(" %s=%s", parameters->keys[i], parameters->values[i]);
    for (int i = 0; g_session_values && i < g_session_values->length; i++)
        printf(" %s=%s", g_session_values->keys[i], g_session_values->values[i]);
    printf("\n");
    fflush(stdout);
    UNLOCK();
}
EXPORT void NimbleBridge_Tracking_setEnabled(int enabled) { g_tracking_enabled = enabled; }
EXPORT void NimbleBridge_Tracking_addCustomSessionValue(const char *key, const char *value) {
    LOCK();
    if (!g_session_values) g_session_values = map_new(64);
    if (g_session_values->length < 64) map_put(g_session_values, key, value);
    UNLOCK();
}

#define NETWORK_STATUS_OK 3
EXPORT int NimbleBridge_Network_getStatus(void) { return NETWORK_STATUS_OK; }
EXPORT int NimbleBridge_Network_isNetworkWifi(void) { return 1; }

static Listener *g_notification_listeners;

typedef void (*NotificationCb)(const char *name, NMap *userData, void *data);
static void run_notification_cb(Job *j) {
    ((NotificationCb)j->cb)(j->s[0], (NMap *)j->p[0], j->data);
    map_free((NMap *)j->p[0]);
}

/* tells every listener of the name; the user data is one key and value */
static void notify(const char *name, const char *key, const char *value) {
    LOCK();
    for (Listener *l = g_notification_listeners; l; l = l->next) {
        if (strcmp(l->name, name) != 0) continue;
        Job *j = job_new(run_notification_cb, l->cb, l->data);
        NMap *m = map_new(1);
        map_put(m, key, value);
        j->p[0] = m;
        j->s[0] = strdup(name);
        post(j);
    }
    UNLOCK();
}

EXPORT void *NimbleBridge_NotificationCenter_registerListener(const char *name, void *cb, void *data) {
    return listener_add(&g_notification_listeners, cb, data, name ? name : "");
}
EXPORT void NimbleBridge_NotificationCenter_unregisterListener(Listener *l) {
    listener_remove(&g_notification_listeners, l);
}

/* configuration values come from the environment: NIMBLE_CONFIG_<name> */
static const char *config_value(const char *name) {
    char key[256];
    snprintf(key, sizeof key, "NIMBLE_CONFIG_%s", name ? name : "");
    return getenv(key);
}
EXPORT int NimbleBridge_ApplicationConfiguration_getConfigValueBool(const char *name, int *out) {
    const char *v = config_value(name);
    if (!v) return 0;
    *out = strcasecmp(v, "true") == 0 || strcmp(v, "1") == 0;
    return 1;
}
EXPORT int NimbleBridge_ApplicationConfiguration_getConfigValueDouble(const char *name, double *out) {
    const char *v = config_value(name);
    if (!v) return 0;
    *out = strtod(v, NULL);
    return 1;
}
EXPORT int NimbleBridge_ApplicationConfiguration_getConfigValueInt(const char *name, int *out) {
    const char *v = config_value(name);
    if (!v) return 0;
    *out = (int)strtol(v, NULL, 10);
    return 1;
}
EXPORT int NimbleBridge_ApplicationConfiguration_getConfigValueString(const char *name, char **out) {
    const char *v = config_value(name);
    if (!v) return 0;
    *out = strdup(v);
    return 1;
}

static double g_birthdate;  /* unix seconds, 0 = not set */
#define COPPA_AGE_YEARS 13

EXPORT void NimbleBridge_AgeCompliance_setBirthdate(double birthdate) { g_birthdate = birthdate; }
EXPORT double NimbleBridge_AgeCompliance_getBirthdate(void) { return g_birthdate; }
EXPORT int NimbleBridge_AgeCompliance_isBirthdateCOPPACompliant(double birthdate) {
    time_t born = (time_t)birthdate;
    struct tm b, n;
    time_t now = time(NULL);
    gmtime_r(&born, &b);
    gmtime_r(&now, &n);
    int age = n.tm_year - b.tm_year;
    if (n.tm_mon < b.tm_mon || (n.tm_mon == b.tm_mon && n.tm_mday < b.tm_mday)) age--;
    return age >= COPPA_AGE_YEARS;
}

/* ------------------------------------------------------------------------------------------ */
/* users and identity                                                                         */
/* ------------------------------------------------------------------------------------------ */

#define MAX_USERS 256
/* the default name is 16 characters long; a name the user picks is shorter */
#define NAME_MIN 3
#define NAME_MAX 15

typedef struct {
    char *personaId;
    char *displayName;
    char *presence;       /* presence status string, NULL = offline */
    int friendState;      /* FRIEND_* */
    int subscribed;       /* presence updates wanted by the local persona */
} User;

enum { FRIEND_NONE, FRIEND_YES, FRIEND_INVITED_BY_THEM, FRIEND_INVITED_BY_ME };

static User g_users[MAX_USERS];  /* g_users[0] is the local persona once initialized */
static int g_user_count;
static int g_initialized;
static int g_status;             /* StatusInfo.Status: 0 unavailable .. 3 ready */
static char *g_access_token;
static Listener *g_status_listeners;
static void *g_conflict_cb, *g_conflict_data;  /* the persona conflict callback given to initialize */
static int g_conflict;                         /* a persona conflict waits for its resolution */

static User *user_find(const char *personaId) {
    for (int i = 0; personaId && i < g_user_count; i++)
        if (strcmp(g_users[i].personaId, personaId) == 0) return &g_users[i];
    return NULL;
}

static User *user_find_by_name(const char *displayName) {
    for (int i = 0; displayName && i < g_user_count; i++)
        if (strcasecmp(g_users[i].displayName, displayName) == 0) return &g_users[i];
    return NULL;
}

static User *user_add(const char *personaId, const char *displayName) {
    User *u = user_find(personaId);
    if (u) {
        free(u->displayName);
        u->displayName = strdup(displayName);
        return u;
    }
    if (g_user_count >= MAX_USERS) return NULL;
    u = &g_users[g_user_count++];
    memset(u, 0, sizeof *u);
    u->personaId = strdup(personaId);
    u->displayName = strdup(displayName);
    return u;
}

static User *self(void) { return g_initialized ? &g_users[0] : NULL; }

/* the managed NimbleBridge_NexusPersona */
typedef struct {
    char *personaId, *pidId, *name, *displayName, *namespaceName;
    int isVisible;
    char *status, *statusReasonCode, *privacyLevel, *dateCreated, *lastAuthenticated;
} Persona;

static Persona persona_of(const User *u) {
    Persona p;
    memset(&p, 0, sizeof p);
    if (!u) return p;
    p.personaId = strdup(u->personaId);
    p.pidId = sfmt("pid-%s", u->personaId);
    p.name = strdup(u->displayName);
    p.displayName = strdup(u->displayName);
    p.namespaceName = strdup("cem_ea_id");
    p.isVisible = 1;
    p.status = strdup("ACTIVE");
    p.statusReasonCode = strdup("");
    p.privacyLevel = strdup("FRIENDS");
    p.dateCreated = strdup("1970-01-01T00:00Z");
    p.lastAuthenticated = strdup("1970-01-01T00:00Z");
    return p;
}

static void persona_free(Persona *p) {
    free(p->personaId); free(p->pidId); free(p->name); free(p->displayName); free(p->namespaceName);
    free(p->status); free(p->statusReasonCode); free(p->privacyLevel); free(p->dateCreated);
    free(p->lastAuthenticated);
}

/* FNV-1a, so one anonymous secret always gives the same persona */
static unsigned long long hash_of(const char *s) {
    unsigned long long h = 1469598103934665603ULL;
    for (; s && *s; s++) { h ^= (unsigned char)*s; h *= 1099511628211ULL; }
    return h;
}

/* the managed StatusInfoImpl: the two flags are one byte each */
typedef struct { int status; unsigned char hasPersonaConflict; unsigned char hasPersonaIdChanged; NError *error; } StatusInfo;

typedef void (*StatusCb)(StatusInfo info, void *data);
static void run_status_cb(Job *j) {
    StatusInfo info = { j->n[0], (unsigned char)j->n[1], (unsigned char)j->n[2], NULL };
    ((StatusCb)j->cb)(info, j->data);
}

/* personaChanged: the local persona is another one since the last status */
static void set_status_changed(int status, int personaChanged) {
    LOCK();
    g_status = status;
    for (Listener *l = g_status_listeners; l; l = l->next) {
        Job *j = job_new(run_status_cb, l->cb, l->data);
        j->n[0] = status;
        j->n[1] = g_conflict;
        j->n[2] = personaChanged;
        post(j);
    }
    UNLOCK();
}
static void set_status(int status) { set_status_changed(status, 0); }

EXPORT void *NimbleBridge_NexusService_addStatusUpdateListener(void *cb, void *data) {
    return listener_add(&g_status_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_NexusService_removeStatusUpdateListener(Listener *l) {
    listener_remove(&g_status_listeners, l);
}

/* signs in anonymously: the persona comes from the secret */
EXPORT NError *NimbleBridge_NexusService_initialize(const char *anonymousSecretKey, void *conflictCb, void *data) {
    g_conflict_cb = conflictCb;
    g_conflict_data = data;
    if (!anonymousSecretKey || !*anonymousSecretKey)
        return err_new(NEXUS_DOMAIN, 301, "anonymous secret key missing");
    LOCK();
    int first = !g_initialized;
    if (first) {
        unsigned long long h = hash_of(anonymousSecretKey);
        char id[32], name[32];
        snprintf(id, sizeof id, "%llu", h % 100000000000ULL + 1000000000ULL);
        snprintf(name, sizeof name, "Player%010llu", (h >> 20) % 10000000000ULL);
        /* the local persona takes slot 0 */
        if (g_user_count >= MAX_USERS) g_user_count = MAX_USERS - 1;
        memmove(&g_users[1], &g_users[0], sizeof(User) * (size_t)g_user_count);
        g_user_count++;
        memset(&g_users[0], 0, sizeof(User));
        g_users[0].personaId = strdup(id);
        g_users[0].displayName = strdup(name);
        g_access_token = sfmt("standin-%s-%llx", id, h);
        g_initialized = 1;
    }
    UNLOCK();
    /* an anonymous sign-in has nothing to wait for: READY at once, told to the listeners later */
    if (first) set_status(3);
    return NULL;
}

EXPORT StatusInfo NimbleBridge_NexusService_getStatusInfo(void) {
    StatusInfo info = { g_status, (unsigned char)g_conflict, 0, NULL };
    return info;
}

static char *g_authenticators_none[] = { NULL };
static char *g_authenticators_anonymous[] = { "AUTHENTICATOR_ANONYMOUS", NULL };
EXPORT char **NimbleBridge_NexusService_getLoggedInAuthenticators(void) {
    return g_initialized ? g_authenticators_anonymous : g_authenticators_none;
}

EXPORT char *NimbleBridge_NexusService_getAccessToken(void) {
    LOCK();
    char *token = g_status == 3 ? sdup(g_access_token) : NULL;
    UNLOCK();
    return token;
}

EXPORT Persona NimbleBridge_NexusService_getPersona(void) {
    LOCK();
    Persona p = persona_of(self());
    UNLOCK();
    return p;
}

typedef void (*PersonaCb)(Persona persona, NError *error, void *data);
static void run_persona_cb(Job *j) {
    LOCK();
    Persona p = persona_of(self());
    NError *e = self() ? NULL : err_new(NEXUS_DOMAIN, 100, "identity not initialized");
    UNLOCK();
    ((PersonaCb)j->cb)(p, e, j->data);
    persona_free(&p);
}
EXPORT void NimbleBridge_NexusService_requestPersona(void *cb, void *data) {
    post(job_new(run_persona_cb, cb, data));
}

EXPORT char *NimbleBridge_NexusService_getDisplayName(void) {
    LOCK();
    char *name = self() ? strdup(self()->displayName) : NULL;
    UNLOCK();
    return name;
}

EXPORT void NimbleBridge_NexusService_setDisplayName(const char *displayName, void *cb, void *data) {
    NError *e = NULL;
    size_t len = displayName ? strlen(displayName) : 0;
    LOCK();
    User *taken = user_find_by_name(displayName);
    if (!self()) e = err_new(NEXUS_DOMAIN, 100, "identity not initialized");
    else if (len < NAME_MIN) e = err_new(NEXUS_DOMAIN, 203, "display name too short");
    else if (len > NAME_MAX) e = err_new(NEXUS_DOMAIN, 202, "display name too long");
    else if (taken && taken != self()) e = err_new(NEXUS_DOMAIN, 201, "display name already taken");
    else {
        free(self()->displayName);
        self()->displayName = strdup(displayName);
    }
    UNLOCK();
    post_string_error_cb(cb, data, e ? NULL : strdup(displayName), e);
}

EXPORT void NimbleBridge_NexusService_requestServerAuthCode(const char *serverClientId, const char *scope, void *cb, void *data) {
    (void)scope;
    LOCK();
    char *code = self() ? sfmt("authcode-%s-%s", self()->personaId, serverClientId ? serverClientId : "") : NULL;
    UNLOCK();
    post_string_error_cb(cb, data, code, code ? NULL : err_new(NEXUS_DOMAIN, 100, "identity not initialized"));
}

/* the managed PersonaMap: keys is a string array, values a Persona array */
typedef struct { int length; char **keys; Persona *values; } PersonaMap;
typedef void (*PersonasCb)(PersonaMap map, NError *error, void *data);

static void run_personas_cb(Job *j) {
    char **ids = (char **)j->p[0];
    int n = strv_len(ids);
    PersonaMap map = { 0, strv_new(n), (Persona *)calloc((size_t)n + 1, sizeof(Persona)) };
    LOCK();
    for (int i = 0; i < n; i++) {
        User *u = j->n[0] ? NULL : user_find(ids[i]);  /* n[0]: lookup by a social authenticator */
        if (!u) continue;
        map.keys[map.length] = strdup(ids[i]);
        map.values[map.length] = persona_of(u);
        map.length++;
    }
    UNLOCK();
    ((PersonasCb)j->cb)(map, NULL, j->data);
    for (int i = 0; i < map.length; i++) persona_free(&map.values[i]);
    strv_free(map.keys);
    free(map.values);
    strv_free(ids);
}

EXPORT void NimbleBridge_NexusService_requestPersonaForPersonaIds(char **personaIds, void *cb, void *data) {
    Job *j = job_new(run_personas_cb, cb, data);
    j->p[0] = strv_copy(personaIds);
    post(j);
}

/* no social authenticator is ever linked here, so no friend id maps to a persona */
EXPORT void NimbleBridge_NexusService_requestPersonaForFriends(const char *authenticatorType, char **friendIds, void *cb, void *data) {
    (void)authenticatorType;
    Job *j = job_new(run_personas_cb, cb, data);
    j->p[0] = strv_copy(friendIds);
    j->n[0] = 1;
    post(j);
}

typedef struct { int size; Persona *personas; } PersonaArray;
typedef void (*PersonaListCb)(PersonaArray personas, NError *error, void *data);

static void run_persona_list_cb(Job *j) {
    PersonaArray array = { 0, NULL };
    LOCK();
    array.personas = (Persona *)calloc((size_t)g_user_count + 1, sizeof(Persona));
    for (int i = 0; i < g_user_count; i++)
        if (j->s[0] && strcasecmp(g_users[i].displayName, j->s[0]) == 0)
            array.personas[array.size++] = persona_of(&g_users[i]);
    UNLOCK();
    /* the managed side disposes the array inside the callback */
    ((PersonaListCb)j->cb)(array, NULL, j->data);
}

EXPORT void NimbleBridge_NexusService_requestPersonaForDisplayName(const char *searchString, void *cb, void *data) {
    Job *j = job_new(run_persona_list_cb, cb, data);
    j->s[0] = sdup(searchString);
    post(j);
}

EXPORT void NimbleBridge_NexusPersonaArray_Dispose(PersonaArray personas) {
    for (int i = 0; i < personas.size; i++) persona_free(&personas.personas[i]);
    free(personas.personas);
}

/* persona conflicts: the anonymous sign-in never makes one here; a test raises one with
   NimbleStub_raisePersonaConflict (another persona of the same player, known through NimbleStub_addUser,
   signed in on this device). The conflict callback gets a resolver of the two persona ids, the status
   listeners are told of the conflict; resolving makes the chosen persona the local one. */
typedef struct { char **ids; } Resolver;
EXPORT void NimbleBridge_NexusPersonaConflictResolver_dispose(Resolver *r) {
    if (!r) return;
    strv_free(r->ids);
    free(r);
}
EXPORT char **NimbleBridge_NexusPersonaConflictResolver_getConflictedPersonaIds(Resolver *r) {
    return r ? r->ids : g_authenticators_none;
}
EXPORT void NimbleBridge_NexusPersonaConflictResolver_resolveConflict(Resolver *r, const char *activePersonaId) {
    (void)r;
    LOCK();
    User *chosen = user_find(activePersonaId);
    int changed = chosen && chosen != self();
    if (changed) {
        User local = g_users[0];
        g_users[0] = *chosen;
        *chosen = local;
        free(g_access_token);
        g_access_token = sfmt("standin-%s-%llx", g_users[0].personaId, hash_of(g_users[0].personaId));
    }
    g_conflict = 0;
    UNLOCK();
    set_status_changed(3, changed);
}
EXPORT void NimbleBridge_NexusPersonaConflictResolver_cancelConflictResolution(Resolver *r) {
    (void)r;
    LOCK();
    g_conflict = 0;
    UNLOCK();
    set_status(3);
}

typedef void (*ConflictCb)(Resolver *resolver, void *data);
static void run_conflict_cb(Job *j) { ((ConflictCb)j->cb)((Resolver *)j->p[0], j->data); }

/* test hook: the persona given (added with NimbleStub_addUser) conflicts with the local one */
EXPORT void NimbleStub_raisePersonaConflict(const char *personaId) {
    LOCK();
    int ready = self() && g_conflict_cb && user_find(personaId);
    if (ready) {
        Resolver *r = (Resolver *)calloc(1, sizeof(Resolver));
        r->ids = strv_new(2);
        r->ids[0] = strdup(self()->personaId);
        r->ids[1] = strdup(personaId);
        g_conflict = 1;
        Job *j = job_new(run_conflict_cb, g_conflict_cb, g_conflict_data);
        j->p[0] = r;
        post(j);
    }
    UNLOCK();
    if (ready) set_status(3);
}

/* the email account: no account exists here, so logins are refused and the state stays out */
#define EA_LOGGED_OUT 1
EXPORT int NimbleBridge_NexusEAAccount_getState(void) { return EA_LOGGED_OUT; }
EXPORT void NimbleBridge_NexusEAAccount_loginWithPassword(const char *email, const char *password, void *cb, void *data) {
    (void)email; (void)password;
    post_string_error_cb(cb, data, NULL, err_new(NEXUS_DOMAIN, 103, "no account for this email"));
}
EXPORT void NimbleBridge_NexusEAAccount_loginWithCode(const char *email, const char *code, void *cb, void *data) {
    (void)email; (void)code;
    post_string_error_cb(cb, data, NULL, err_new(NEXUS_DOMAIN, 103, "no account for this email"));
}
EXPORT void NimbleBridge_NexusEAAccount_logout(void) {}
EXPORT void NimbleBridge_NexusEAAccount_registerEmail(const char *email, const char *dob, const char *languageCode, const char *countryCode, void *cb, void *data) {
    (void)dob; (void)languageCode; (void)countryCode;
    NError *e = (!email || !strchr(email, '@')) ? err_new(NEXUS_DOMAIN, 303, "invalid email format") :
                err_new(NEXUS_DOMAIN, 100, "email registration is not available");
    post_string_error_cb(cb, data, NULL, e);
}
EXPORT void NimbleBridge_NexusEAAccount_resendRegistrationCode(const char *email, void *cb, void *data) {
    (void)email;
    post_string_error_cb(cb, data, NULL, err_new(NEXUS_DOMAIN, 103, "no registration for this email"));
}

/* test hook: the local persona's display name as a test leaves it (the name set at sign-in is longer than a
   player may choose) */
EXPORT void NimbleStub_restoreDisplayName(const char *displayName) {
    LOCK();
    if (self() && displayName) {
        free(self()->displayName);
        self()->displayName = strdup(displayName);
    }
    UNLOCK();
}

/* test hook: a user this SDK knows besides the local persona */
EXPORT void NimbleStub_addUser(const char *personaId, const char *displayName) {
    LOCK();
    user_add(personaId, displayName);
    UNLOCK();
}

/* ------------------------------------------------------------------------------------------ */
/* social connectors: Facebook, Game Center, Google are never logged in here                  */
/* ------------------------------------------------------------------------------------------ */

#define FB_LOGGED_OUT 1
#define SOCIAL_DISCONNECTED 1

static Listener *g_fb_listeners, *g_google_listeners;

EXPORT void *NimbleBridge_Facebook2_addStateChangedListener(void *cb, void *data) {
    return listener_add(&g_fb_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_Facebook2_removeStateChangedListener(Listener *l) { listener_remove(&g_fb_listeners, l); }
EXPORT int NimbleBridge_Facebook2_getState(void) { return FB_LOGGED_OUT; }
EXPORT char *NimbleBridge_Facebook2_getAccessToken(void) { return NULL; }
EXPORT void NimbleBridge_Facebook2_login(char **permissions, void *cb, void *data) {
    (void)permissions;
    post_string_error_cb(cb, data, strdup("{}"), err_new(SOCIAL_DOMAIN, 1, "Facebook is not available"));
    notify_int(&g_fb_listeners, FB_LOGGED_OUT);
}
EXPORT void NimbleBridge_Facebook2_logout(void) { notify_int(&g_fb_listeners, FB_LOGGED_OUT); }
EXPORT void NimbleBridge_Facebook2_requestUserInfo(NMap *parameters, void *cb, void *data) {
    (void)parameters;
    post_string_error_cb(cb, data, strdup("{}"), err_new(SOCIAL_DOMAIN, 2, "not logged in to Facebook"));
}
EXPORT void NimbleBridge_Facebook2_requestFriends(NMap *parameters, void *cb, void *data) {
    (void)parameters;
    post_string_error_cb(cb, data, strdup("{}"), err_new(SOCIAL_DOMAIN, 2, "not logged in to Facebook"));
}
EXPORT void NimbleBridge_Facebook2_sendAppRequest(NMap *parameters, const char *message, void *cb, void *data) {
    (void)parameters; (void)message;
    post_string_error_cb(cb, data, strdup("{}"), err_new(SOCIAL_DOMAIN, 2, "not logged in to Facebook"));
}

static NMap g_no_parameters = { 0, g_authenticators_none, g_authenticators_none };

EXPORT void NimbleBridge_FacebookConnect(const char *fbToken, const char *registrationSource, const char *authenticationSource) {
    (void)fbToken; (void)registrationSource; (void)authenticationSource;
}
EXPORT void NimbleBridge_FacebookDisconnect(void) {}
EXPORT NMap *NimbleBridge_FacebookGetParameters(void) { return &g_no_parameters; }
EXPORT int NimbleBridge_FacebookGetState(void) { return SOCIAL_DISCONNECTED; }

EXPORT void NimbleBridge_GameCenterConnect(const char *gcPid, const char *salt, const char *signature, const char *timestamp,
                                           const char *publicKeyUrl, const char *registrationSource, const char *authenticationSource) {
    (void)gcPid; (void)salt; (void)signature; (void)timestamp; (void)publicKeyUrl; (void)registrationSource; (void)authenticationSource;
}
EXPORT void NimbleBridge_GameCenterDisconnect(void) {}
EXPORT NMap *NimbleBridge_GameCenterGetParameters(void) { return &g_no_parameters; }
EXPORT int NimbleBridge_GameCenterGetState(void) { return SOCIAL_DISCONNECTED; }

/* Google: connect asks the game for a server auth code through a request object; the answer is
   taken, but no Google account backs it, so the connector stays disconnected */
typedef struct { int answered; } GoogleRequest;
typedef void (*AuthCodeRequestCb)(const char *serverClientId, GoogleRequest *request, void *data);
static void run_google_connect(Job *j) {
    ((AuthCodeRequestCb)j->cb)("standin-server-client", (GoogleRequest *)calloc(1, sizeof(GoogleRequest)), j->data);
}
EXPORT void *NimbleBridge_SocialConnectorGoogle_addStateChangedListener(void *cb, void *data) {
    return listener_add(&g_google_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_SocialConnectorGoogle_removeStateChangedListener(Listener *l) { listener_remove(&g_google_listeners, l); }
EXPORT void NimbleBridge_SocialConnectorGoogle_connect(void *cb, void *data) { post(job_new(run_google_connect, cb, data)); }
EXPORT void NimbleBridge_SocialConnectorGoogle_connectWithSources(void *cb, void *data, const char *registrationSource, const char *authenticationSource) {
    (void)registrationSource; (void)authenticationSource;
    post(job_new(run_google_connect, cb, data));
}
EXPORT void NimbleBridge_SocialConnectorGoogle_connectBase(NMap *parameters, const char *registrationSource, const char *authenticationSource) {
    (void)parameters; (void)registrationSource; (void)authenticationSource;
    notify_int(&g_google_listeners, SOCIAL_DISCONNECTED);
}
EXPORT void NimbleBridge_SocialConnectorGoogle_disconnect(void) { notify_int(&g_google_listeners, SOCIAL_DISCONNECTED); }
EXPORT NMap *NimbleBridge_SocialConnectorGoogle_getParameters(void) { return &g_no_parameters; }
EXPORT int NimbleBridge_SocialConnectorGoogle_getState(void) { return SOCIAL_DISCONNECTED; }
EXPORT void NimbleBridge_SocialConnectorGoogle_RequestCallback_Invoke(GoogleRequest *request, const char *data, NError *error) {
    (void)data; (void)error;
    if (!request || request->answered) return;
    request->answered = 1;
    free(request);
    notify_int(&g_google_listeners, SOCIAL_DISCONNECTED);
}
EXPORT void NimbleBridge_SocialConnectorGoogle_requestServerAuthCode(const char *serverClientId, void *cb, void *data) {
    (void)serverClientId;
    post_string_error_cb(cb, data, strdup("{}"), err_new(SOCIAL_DOMAIN, 2, "not logged in to Google"));
}

/* ------------------------------------------------------------------------------------------ */
/* friends and their notifications                                                            */
/* ------------------------------------------------------------------------------------------ */

enum { NOTE_FRIEND_INVITE, NOTE_ACCEPT_FRIEND_INVITE, NOTE_REJECT_FRIEND_INVITE, NOTE_REMOVE_FRIEND };
#define DISCONNECT_EXPLICIT 0

static Listener *g_friends_note_listeners, *g_friends_disconnect_listeners;
static int g_friends_connected;

typedef struct { char *userId; char *displayName; } FriendsUser;

EXPORT void NimbleBridge_FriendsUser_dispose(FriendsUser *u) {
    if (!u) return;
    free(u->userId);
    free(u->displayName);
    free(u);
}
EXPORT char *NimbleBridge_FriendsUser_getUserId(FriendsUser *u) { return u ? sdup(u->userId) : NULL; }
EXPORT char *NimbleBridge_FriendsUser_getDisplayName(FriendsUser *u) { return u ? sdup(u->displayName) : NULL; }

typedef struct { const char *fromPersonaId; const char *fromDisplayName; int type; } FriendsNote;
typedef void (*FriendsNoteCb)(FriendsNote note, void *data);
static void run_friends_note(Job *j) {
    FriendsNote note = { j->s[0], j->s[1], j->n[0] };
    ((FriendsNoteCb)j->cb)(note, j->data);
}
/* called with the lock held */
static void notify_friends(const User *from, int type) {
    if (!g_friends_connected) return;
    for (Listener *l = g_friends_note_listeners; l; l = l->next) {
        Job *j = job_new(run_friends_note, l->cb, l->data);
        j->s[0] = strdup(from->personaId);
        j->s[1] = strdup(from->displayName);
        j->n[0] = type;
        post(j);
    }
}

EXPORT void NimbleBridge_FriendsNotificationService_connect(void *cb, void *data) {
    LOCK();
    NError *e = self() ? NULL : err_new(FRIENDS_DOMAIN, 101, "identity not ready");
    if (!e) g_friends_connected = 1;
    UNLOCK();
    post_error_cb(cb, data, e);
}
EXPORT void NimbleBridge_FriendsNotificationService_disconnect(void) {
    LOCK();
    int was = g_friends_connected;
    g_friends_connected = 0;
    UNLOCK();
    if (was) notify_int(&g_friends_disconnect_listeners, DISCONNECT_EXPLICIT);
}
EXPORT void *NimbleBridge_FriendsNotificationService_addFriendsNotificationListener(void *cb, void *data) {
    return listener_add(&g_friends_note_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_FriendsNotificationService_removeFriendsNotificationListener(Listener *l) {
    listener_remove(&g_friends_note_listeners, l);
}
EXPORT void *NimbleBridge_FriendsNotificationService_addFriendsDisconnectedListener(void *cb, void *data) {
    return listener_add(&g_friends_disconnect_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_FriendsNotificationService_removeFriendsDisconnectedListener(Listener *l) {
    listener_remove(&g_friends_disconnect_listeners, l);
}

/* error reasons the game matches on */
#define REASON_INVITEE_ALREADY_FRIEND "INVITEE_ALREADY_FRIEND"
#define REASON_INVITEE_IS_INVITER "INVITEE_IS_INVITER"

/* called with the lock held; answers the error of an invitation request, NULL when it is taken */
static NError *friends_check(const User *u) {
    if (!self()) return err_new(FRIENDS_DOMAIN, 101, "identity not ready");
    if (!u) return err_new(FRIENDS_DOMAIN, 107, "USER_NOT_FOUND");
    return NULL;
}

EXPORT void NimbleBridge_FriendsService_sendInvitation(const char *userId, void *cb, void *data) {
    LOCK();
    User *u = user_find(userId);
    NError *e = friends_check(u);
    if (!e && u == self()) e = err_new(FRIENDS_DOMAIN, 107, REASON_INVITEE_IS_INVITER);
    else if (!e && u->friendState == FRIEND_YES) e = err_new(FRIENDS_DOMAIN, 107, REASON_INVITEE_ALREADY_FRIEND);
    else if (!e && u->friendState == FRIEND_INVITED_BY_THEM) u->friendState = FRIEND_YES;
    else if (!e) u->friendState = FRIEND_INVITED_BY_ME;
    UNLOCK();
    post_error_cb(cb, data, e);
}

EXPORT void NimbleBridge_FriendsService_acceptInvitation(const char *userId, void *cb, void *data) {
    LOCK();
    User *u = user_find(userId);
    NError *e = friends_check(u);
    if (!e && u->friendState != FRIEND_INVITED_BY_THEM) e = err_new(FRIENDS_DOMAIN, 107, "INVITATION_NOT_FOUND");
    else if (!e) u->friendState = FRIEND_YES;
    UNLOCK();
    post_error_cb(cb, data, e);
}

EXPORT void NimbleBridge_FriendsService_declineInvitation(const char *userId, void *cb, void *data) {
    LOCK();
    User *u = user_find(userId);
    NError *e = friends_check(u);
    if (!e && u->friendState != FRIEND_INVITED_BY_THEM) e = err_new(FRIENDS_DOMAIN, 107, "INVITATION_NOT_FOUND");
    else if (!e) u->friendState = FRIEND_NONE;
    UNLOCK();
    post_error_cb(cb, data, e);
}

EXPORT void NimbleBridge_FriendsService_deleteFriend(const char *userId, void *cb, void *data) {
    LOCK();
    User *u = user_find(userId);
    NError *e = friends_check(u);
    if (!e && u->friendState != FRIEND_YES) e = err_new(FRIENDS_DOMAIN, 107, "FRIEND_NOT_FOUND");
    else if (!e) { u->friendState = FRIEND_NONE; u->subscribed = 0; }
    UNLOCK();
    post_error_cb(cb, data, e);
}

typedef void (*CheckFriendshipCb)(int isFriend, NError *error, void *data);
static void run_check_friendship(Job *j) { ((CheckFriendshipCb)j->cb)(j->n[0], (NError *)j->p[0], j->data); }
EXPORT void NimbleBridge_FriendsService_checkFriendship(const char *userId, void *cb, void *data) {
    LOCK();
    User *u = user_find(userId);
    Job *j = job_new(run_check_friendship, cb, data);
    j->p[0] = friends_check(u);
    j->n[0] = u && u->friendState == FRIEND_YES;
    UNLOCK();
    post(j);
}

typedef struct { int size; FriendsUser **users; } FriendsUserArray;
typedef void (*UserListCb)(int startIndex, int count, int totalCount, FriendsUserArray users, NError *error, void *data);
static void run_user_list(Job *j) {
    int wanted = j->n[0], start = j->n[1], count = j->n[2], total = 0;
    FriendsUserArray array = { 0, NULL };
    NError *e = NULL;
    LOCK();
    if (!self()) e = err_new(FRIENDS_DOMAIN, 101, "identity not ready");
    array.users = (FriendsUser **)calloc((size_t)g_user_count + 1, sizeof(FriendsUser *));
    for (int i = 1; !e && i < g_user_count; i++) {
        if (g_users[i].friendState != wanted) continue;
        if (total >= start && array.size < count) {
            FriendsUser *fu = (FriendsUser *)calloc(1, sizeof(FriendsUser));
            fu->userId = strdup(g_users[i].personaId);
            fu->displayName = strdup(g_users[i].displayName);
            array.users[array.size++] = fu;
        }
        total++;
    }
    UNLOCK();
    /* the user handles now belong to the managed wrappers; only the array goes */
    ((UserListCb)j->cb)(start, array.size, total, array, e, j->data);
    free(array.users);
}
static void post_user_list(int wanted, int startIndex, int count, void *cb, void *data) {
    Job *j = job_new(run_user_list, cb, data);
    j->n[0] = wanted;
    j->n[1] = startIndex < 0 ? 0 : startIndex;
    j->n[2] = count < 0 ? 0 : count;
    post(j);
}
EXPORT void NimbleBridge_FriendsService_fetchFriendList(int startIndex, int count, void *cb, void *data) {
    post_user_list(FRIEND_YES, startIndex, count, cb, data);
}
EXPORT void NimbleBridge_FriendsService_fetchInboundInvitations(int startIndex, int count, void *cb, void *data) {
    post_user_list(FRIEND_INVITED_BY_THEM, startIndex, count, cb, data);
}

/* test hooks: what another user does with the local persona */
EXPORT void NimbleStub_inviteFrom(const char *personaId) {
    LOCK();
    User *u = user_find(personaId);
    if (u && u != self() && u->friendState != FRIEND_YES) {
        u->friendState = u->friendState == FRIEND_INVITED_BY_ME ? FRIEND_YES : FRIEND_INVITED_BY_THEM;
        notify_friends(u, u->friendState == FRIEND_YES ? NOTE_ACCEPT_FRIEND_INVITE : NOTE_FRIEND_INVITE);
    }
    UNLOCK();
}
EXPORT void NimbleStub_removeFriendFrom(const char *personaId) {
    LOCK();
    User *u = user_find(personaId);
    if (u && u->friendState == FRIEND_YES) {
        u->friendState = FRIEND_NONE;
        notify_friends(u, NOTE_REMOVE_FRIEND);
    }
    UNLOCK();
}

/* ------------------------------------------------------------------------------------------ */
/* presence                                                                                   */
/* ------------------------------------------------------------------------------------------ */

static Listener *g_presence_update_listeners, *g_presence_error_listeners, *g_presence_disconnect_listeners;
static int g_presence_connected;
static char *g_presence_status;  /* the local persona's own status */

typedef void (*PresenceStatusCb)(const char *personaId, const char *status, void *data);
static void run_presence_status(Job *j) { ((PresenceStatusCb)j->cb)(j->s[0], j->s[1], j->data); }
/* called with the lock held: tells the listeners the status of a subscribed user */
static void notify_presence(const User *u) {
    if (!g_presence_connected || !u->subscribed) return;
    for (Listener *l = g_presence_update_listeners; l; l = l->next) {
        Job *j = job_new(run_presence_status, l->cb, l->data);
        j->s[0] = strdup(u->personaId);
        j->s[1] = sdup(u->presence);
        post(j);
    }
}

EXPORT void *NimbleBridge_PresenceService_addPresenceUpdatedListener(void *cb, void *data) {
    return listener_add(&g_presence_update_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_PresenceService_removePresenceUpdatedListener(Listener *l) { listener_remove(&g_presence_update_listeners, l); }
EXPORT void *NimbleBridge_PresenceService_addPresenceErrorListener(void *cb, void *data) {
    return listener_add(&g_presence_error_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_PresenceService_removePresenceErrorListener(Listener *l) { listener_remove(&g_presence_error_listeners, l); }
EXPORT void *NimbleBridge_PresenceService_addPresenceDisconnectedListener(void *cb, void *data) {
    return listener_add(&g_presence_disconnect_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_PresenceService_removePresenceDisconnectedListener(Listener *l) { listener_remove(&g_presence_disconnect_listeners, l); }

EXPORT void NimbleBridge_PresenceService_connect(void *cb, void *data) {
    LOCK();
    NError *e = self() ? NULL : err_new(MESSAGING_DOMAIN, 100, "identity not ready");
    if (!e) {
        g_presence_connected = 1;
        for (int i = 1; i < g_user_count; i++) notify_presence(&g_users[i]);
    }
    UNLOCK();
    post_error_cb(cb, data, e);
}
EXPORT void NimbleBridge_PresenceService_disconnect(void) {
    LOCK();
    int was = g_presence_connected;
    g_presence_connected = 0;
    UNLOCK();
    if (was) notify_int(&g_presence_disconnect_listeners, DISCONNECT_EXPLICIT);
}
EXPORT NError *NimbleBridge_PresenceService_updateStatus(const char *status) {
    LOCK();
    NError *e = g_presence_connected ? NULL : err_new(MESSAGING_DOMAIN, 113, "presence service not connected");
    if (!e) { free(g_presence_status); g_presence_status = sdup(status); }
    UNLOCK();
    return e;
}
static NError *presence_subscription(char **personaIds, int subscribe) {
    LOCK();
    NError *e = g_presence_connected ? NULL : err_new(MESSAGING_DOMAIN, 114, "presence service not connected");
    for (int i = 0; !e && personaIds && personaIds[i]; i++) {
        User *u = user_find(personaIds[i]);
        if (!u || u == self()) continue;
        u->subscribed = subscribe;
        notify_presence(u);
    }
    UNLOCK();
    return e;
}
EXPORT NError *NimbleBridge_PresenceService_subscribe(char **personaIds) { return presence_subscription(personaIds, 1); }
EXPORT NError *NimbleBridge_PresenceService_unsubscribe(char **personaIds) { return presence_subscription(personaIds, 0); }

/* test hook: another user's presence status (NULL = offline) */
EXPORT void NimbleStub_setPresence(const char *personaId, const char *status) {
    LOCK();
    User *u = user_find(personaId);
    if (u) {
        free(u->presence);
        u->presence = sdup(status);
        notify_presence(u);
    }
    UNLOCK();
}

/* ------------------------------------------------------------------------------------------ */
/* messaging: direct custom messages between personas, channels                               */
/* ------------------------------------------------------------------------------------------ */

enum { MSG_CHAT, MSG_NOTIFICATION, MSG_CUSTOM };

typedef struct {
    int type;
    char *messageId, *authorUserId, *authorDisplayName, *recipientUserId;
    long long timestamp;
    char *text, *customType, *payload;
    int notificationType;
} Message;

static Message *msg_copy(const Message *m) {
    Message *c = (Message *)calloc(1, sizeof(Message));
    c->type = m->type;
    c->messageId = sdup(m->messageId);
    c->authorUserId = sdup(m->authorUserId);
    c->authorDisplayName = sdup(m->authorDisplayName);
    c->recipientUserId = sdup(m->recipientUserId);
    c->timestamp = m->timestamp;
    c->text = sdup(m->text);
    c->customType = sdup(m->customType);
    c->payload = sdup(m->payload);
    c->notificationType = m->notificationType;
    return c;
}

EXPORT void NimbleBridge_MessagingMessage_Dispose(Message *m) {
    if (!m) return;
    free(m->messageId); free(m->authorUserId); free(m->authorDisplayName); free(m->recipientUserId);
    free(m->text); free(m->customType); free(m->payload);
    free(m);
}
EXPORT int NimbleBridge_MessagingMessage_getType(Message *m) { return m ? m->type : -1; }
EXPORT char *NimbleBridge_MessagingMessage_getMessageId(Message *m) { return m ? sdup(m->messageId) : NULL; }
EXPORT char *NimbleBridge_MessagingMessage_getAuthorUserId(Message *m) { return m ? sdup(m->authorUserId) : NULL; }
EXPORT char *NimbleBridge_MessagingMessage_getAuthorDisplayName(Message *m) { return m ? sdup(m->authorDisplayName) : NULL; }
EXPORT long long NimbleBridge_MessagingMessage_getTimestamp(Message *m) { return m ? m->timestamp : 0; }
EXPORT int NimbleBridge_ChatMessage_isChatMessage(Message *m) { return m && m->type == MSG_CHAT; }
EXPORT int NimbleBridge_NotificationMessage_isNotificationMessage(Message *m) { return m && m->type == MSG_NOTIFICATION; }
EXPORT int NimbleBridge_CustomMessage_isCustomMessage(Message *m) { return m && m->type == MSG_CUSTOM; }
EXPORT char *NimbleBridge_ChatMessage_getText(Message *m) { return m ? sdup(m->text) : NULL; }
EXPORT int NimbleBridge_NotificationMessage_getNotificationType(Message *m) { return m ? m->notificationType : 0; }
EXPORT char *NimbleBridge_CustomMessage_getCustomType(Message *m) { return m ? sdup(m->customType) : NULL; }
EXPORT char *NimbleBridge_CustomMessage_getPayload(Message *m) { return m ? sdup(m->payload) : NULL; }

EXPORT Message *NimbleBridge_CustomMessage_create(const char *recipientUserId, const char *customType, const char *payload) {
    Message *m = (Message *)calloc(1, sizeof(Message));
    m->type = MSG_CUSTOM;
    m->recipientUserId = sdup(recipientUserId);
    m->customType = sdup(customType);
    m->payload = sdup(payload);
    return m;
}

typedef struct { void *onConnectionError; void *onDisconnected; void *data; } MessagingListener;

static Listener *g_message_listeners, *g_chat_invitation_listeners;
static MessagingListener g_messaging_listener;
static int g_messaging_connected;

typedef void (*MessageCb)(Message *message, void *data);
static void run_message_cb(Job *j) { ((MessageCb)j->cb)((Message *)j->p[0], j->data); }
/* called with the lock held: every listener gets its own copy */
static void deliver_message(const Message *m) {
    if (!g_messaging_connected) return;
    for (Listener *l = g_message_listeners; l; l = l->next) {
        Job *j = job_new(run_message_cb, l->cb, l->data);
        j->p[0] = msg_copy(m);
        post(j);
    }
}

typedef struct { int size; void **channels; } ChannelArray;
typedef void (*MessagingConnectCb)(ChannelArray channels, NError *error, void *data);
static void run_messaging_connect(Job *j) {
    ChannelArray none = { 0, NULL };
    ((MessagingConnectCb)j->cb)(none, (NError *)j->p[0], j->data);
}

EXPORT void NimbleBridge_MessagingService_connect(void *cb, void *data, MessagingListener listener) {
    LOCK();
    NError *e = self() ? NULL : err_new(MESSAGING_DOMAIN, 100, "identity not ready");
    if (!e) {
        g_messaging_connected = 1;
        g_messaging_listener = listener;
    }
    UNLOCK();
    Job *j = job_new(run_messaging_connect, cb, data);
    j->p[0] = e;
    post(j);
}
EXPORT void NimbleBridge_MessagingService_disconnect(void) {
    LOCK();
    int was = g_messaging_connected;
    g_messaging_connected = 0;
    MessagingListener listener = g_messaging_listener;
    UNLOCK();
    if (was && listener.onDisconnected) {
        Job *j = job_new(run_int_cb, listener.onDisconnected, listener.data);
        j->n[0] = DISCONNECT_EXPLICIT;
        post(j);
    }
}
EXPORT void NimbleBridge_MessagingChannelArray_Dispose(ChannelArray channels) { free(channels.channels); }

EXPORT void *NimbleBridge_MessagingService_addChatInvitationReceivedListener(void *cb, void *data) {
    return listener_add(&g_chat_invitation_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_MessagingService_removeChatInvitationReceivedListener(Listener *l) { listener_remove(&g_chat_invitation_listeners, l); }
EXPORT void *NimbleBridge_MessagingService_addMessageReceivedListener(void *cb, void *data) {
    return listener_add(&g_message_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_MessagingService_removeMessageReceivedListener(Listener *l) { listener_remove(&g_message_listeners, l); }

/* group chats need a chat server, which this stand-in does not run */
EXPORT void NimbleBridge_MessagingService_initiateChat(char **userIds, void *cb, void *data) {
    (void)userIds;
    post_error_cb(cb, data, err_new(MESSAGING_DOMAIN, 115, "group chat is not available"));
}

/* a direct message: stamped with the author and the time, delivered when the recipient is the
   local persona; messages to other users are taken and kept nowhere */
EXPORT void NimbleBridge_MessagingService_sendMessage(Message *message, void *cb, void *data) {
    NError *e = NULL;
    LOCK();
    if (!g_messaging_connected) e = err_new(MESSAGING_DOMAIN, 104, "messaging service not connected");
    else if (!message || !user_find(message->recipientUserId)) e = err_new(MESSAGING_DOMAIN, 105, "unknown recipient");
    else {
        free(message->messageId);
        free(message->authorUserId);
        free(message->authorDisplayName);
        message->messageId = sfmt("msg-%d", seq_next());
        message->authorUserId = strdup(self()->personaId);
        message->authorDisplayName = strdup(self()->displayName);
        message->timestamp = now_ms();
        if (user_find(message->recipientUserId) == self()) deliver_message(message);
    }
    UNLOCK();
    post_error_cb(cb, data, e);
}

/* test hook: a custom message from another user to the local persona */
EXPORT void NimbleStub_receiveCustomMessage(const char *fromPersonaId, const char *customType, const char *payload) {
    LOCK();
    User *u = user_find(fromPersonaId);
    if (u && self()) {
        Message *m = NimbleBridge_CustomMessage_create(self()->personaId, customType, payload);
        m->messageId = sfmt("msg-%d", seq_next());
        m->authorUserId = strdup(u->personaId);
        m->authorDisplayName = strdup(u->displayName);
        m->timestamp = now_ms();
        deliver_message(m);
        NimbleBridge_MessagingMessage_Dispose(m);
    }
    UNLOCK();
}

/* channels: each handle passed out is a copy of its own that the receiver disposes */
typedef struct { char *id; char *name; int type; } Channel;
static Channel *channel_copy(const Channel *c) {
    Channel *n = (Channel *)calloc(1, sizeof(Channel));
    if (!c) return n;
    n->id = sdup(c->id);
    n->name = sdup(c->name);
    n->type = c->type;
    return n;
}
EXPORT void NimbleBridge_MessagingChannel_dispose(Channel *c) {
    if (!c) return;
    free(c->id);
    free(c->name);
    free(c);
}
EXPORT char *NimbleBridge_MessagingChannel_getName(Channel *c) { return c ? sdup(c->name) : NULL; }
EXPORT char *NimbleBridge_MessagingChannel_getId(Channel *c) { return c ? sdup(c->id) : NULL; }
EXPORT int NimbleBridge_MessagingChannel_getType(Channel *c) { return c ? c->type : 0; }
EXPORT char **NimbleBridge_MessagingChannel_getMutedUsers(Channel *c) { (void)c; return g_authenticators_none; }

static NError *channel_error(void) {
    return g_messaging_connected ? NULL : err_new(MESSAGING_DOMAIN, 104, "messaging service not connected");
}

EXPORT void NimbleBridge_MessagingChannel_leave(Channel *c, void *cb, void *data) { (void)c; post_error_cb(cb, data, channel_error()); }
EXPORT void NimbleBridge_MessagingChannel_unsubscribe(Channel *c, void *cb, void *data) { (void)c; post_error_cb(cb, data, channel_error()); }
typedef struct { void *onMessageReceived; void *data; } ChannelListener;
EXPORT void NimbleBridge_MessagingChannel_subscribe(Channel *c, void *cb, void *data, ChannelListener listener) {
    (void)c; (void)listener;
    post_error_cb(cb, data, channel_error());
}

typedef void (*ChannelPtrCb)(Channel *channel, void *p, NError *error, void *data);
static void run_channel_ptr(Job *j) {
    ((ChannelPtrCb)j->cb)((Channel *)j->p[0], j->p[1], (NError *)j->p[2], j->data);
    if (j->n[0]) strv_free((char **)j->p[1]);  /* member lists and message arrays are read in the call */
}
static void post_channel_ptr(Channel *c, void *p, int owned, void *cb, void *data) {
    Job *j = job_new(run_channel_ptr, cb, data);
    j->p[0] = channel_copy(c);
    j->p[1] = p;
    j->p[2] = channel_error();
    j->n[0] = owned;
    post(j);
}
/* no messages are kept per channel: the history is empty */
EXPORT void NimbleBridge_MessagingChannel_fetchMessageHistory(Channel *c, int count, void *cb, void *data) {
    (void)count;
    post_channel_ptr(c, strv_new(0), 1, cb, data);
}
EXPORT void NimbleBridge_MessagingChannel_fetchMessageHistoryWithTimestamp(Channel *c, int count, long long timestamp, void *cb, void *data) {
    (void)count; (void)timestamp;
    post_channel_ptr(c, strv_new(0), 1, cb, data);
}
EXPORT void NimbleBridge_MessagingChannel_fetchMembers(Channel *c, void *cb, void *data) {
    char **members = strv_new(1);
    LOCK();
    if (self()) members[0] = strdup(self()->personaId);
    UNLOCK();
    post_channel_ptr(c, members, 1, cb, data);
}
EXPORT void NimbleBridge_MessagingChannel_sendMessage(Channel *c, Message *message, void *cb, void *data) {
    post_channel_ptr(c, message ? msg_copy(message) : NULL, 0, cb, data);
}
typedef void (*MuteCb)(Channel *channel, const char *userId, NError *error, void *data);
static void run_mute(Job *j) { ((MuteCb)j->cb)((Channel *)j->p[0], j->s[0], (NError *)j->p[1], j->data); }
static void post_mute(Channel *c, const char *userId, void *cb, void *data) {
    Job *j = job_new(run_mute, cb, data);
    j->p[0] = channel_copy(c);
    j->s[0] = sdup(userId);
    LOCK();
    j->p[1] = channel_error();
    if (!j->p[1] && !user_find(userId)) j->p[1] = err_new(MESSAGING_DOMAIN, 106, "invalid mute target");
    UNLOCK();
    post(j);
}
EXPORT void NimbleBridge_MessagingChannel_muteUser(Channel *c, const char *userId, void *cb, void *data) { post_mute(c, userId, cb, data); }
EXPORT void NimbleBridge_MessagingChannel_unmuteUser(Channel *c, const char *userId, void *cb, void *data) { post_mute(c, userId, cb, data); }

/* ------------------------------------------------------------------------------------------ */
/* inbox, broadcasts and groups: the persona has no inbox messages and belongs to no group     */
/* ------------------------------------------------------------------------------------------ */

static Listener *g_inbox_note_listeners, *g_inbox_disconnect_listeners;
static Listener *g_group_note_listeners, *g_group_disconnect_listeners;
static int g_inbox_connected, g_group_connected;

static NError *identity_error(const char *domain) {
    LOCK();
    NError *e = self() ? NULL : err_new(domain, 100, "identity not ready");
    UNLOCK();
    return e;
}

EXPORT void NimbleBridge_InboxNotificationService_connect(void *cb, void *data) {
    NError *e = identity_error(MESSAGING_DOMAIN);
    if (!e) g_inbox_connected = 1;
    post_error_cb(cb, data, e);
}
EXPORT void NimbleBridge_InboxNotificationService_disconnect(void) {
    if (g_inbox_connected) notify_int(&g_inbox_disconnect_listeners, DISCONNECT_EXPLICIT);
    g_inbox_connected = 0;
}
EXPORT void *NimbleBridge_InboxNotificationService_addInboxNotificationListener(void *cb, void *data) {
    return listener_add(&g_inbox_note_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_InboxNotificationService_removeInboxNotificationListener(Listener *l) { listener_remove(&g_inbox_note_listeners, l); }
EXPORT void *NimbleBridge_InboxNotificationService_addInboxDisconnectedListener(void *cb, void *data) {
    return listener_add(&g_inbox_disconnect_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_InboxNotificationService_removeInboxDisconnectedListener(Listener *l) { listener_remove(&g_inbox_disconnect_listeners, l); }

EXPORT void NimbleBridge_GroupNotificationService_connect(void *cb, void *data) {
    NError *e = identity_error(MESSAGING_DOMAIN);
    if (!e) g_group_connected = 1;
    post_error_cb(cb, data, e);
}
EXPORT void NimbleBridge_GroupNotificationService_disconnect(void) {
    if (g_group_connected) notify_int(&g_group_disconnect_listeners, DISCONNECT_EXPLICIT);
    g_group_connected = 0;
}
EXPORT void *NimbleBridge_GroupNotificationService_addGroupNotificationListener(void *cb, void *data) {
    return listener_add(&g_group_note_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_GroupNotificationService_removeGroupNotificationListener(Listener *l) { listener_remove(&g_group_note_listeners, l); }
EXPORT void *NimbleBridge_GroupNotificationService_addGroupDisconnectedListener(void *cb, void *data) {
    return listener_add(&g_group_disconnect_listeners, cb, data, NULL);
}
EXPORT void NimbleBridge_GroupNotificationService_removeGroupDisconnectedListener(Listener *l) { listener_remove(&g_group_disconnect_listeners, l); }

/* inbox cursor: the position after the last message fetched */
typedef struct { char *value; } Cursor;
EXPORT void NimbleBridge_MessagingInboxCursor_Dispose(Cursor *c) {
    if (!c) return;
    free(c->value);
    free(c);
}
EXPORT Cursor *NimbleBridge_MessagingInboxCursor_clone(Cursor *c) {
    Cursor *n = (Cursor *)calloc(1, sizeof(Cursor));
    n->value = c ? sdup(c->value) : NULL;
    return n;
}
EXPORT char *NimbleBridge_MessagingInboxCursor_getValue(Cursor *c) { return c ? sdup(c->value) : NULL; }

typedef struct { int size; void *messages; } ItemArray;
typedef void (*FetchInboxCb)(ItemArray messages, Cursor *cursor, NError *error, void *data);
static void run_fetch_inbox(Job *j) {
    ItemArray none = { 0, NULL };
    Cursor *cursor = (Cursor *)calloc(1, sizeof(Cursor));
    cursor->value = strdup("end");
    ((FetchInboxCb)j->cb)(none, cursor, (NError *)j->p[0], j->data);
}
static void post_fetch_inbox(void *cb, void *data) {
    Job *j = job_new(run_fetch_inbox, cb, data);
    j->p[0] = identity_error(MESSAGING_DOMAIN);
    post(j);
}
EXPORT void NimbleBridge_InboxService_fetchInboxMessages(int maxResults, void *cb, void *data) {
    (void)maxResults;
    post_fetch_inbox(cb, data);
}
EXPORT void NimbleBridge_InboxService_fetchInboxMessagesWithCursor(Cursor *cursor, int maxResults, void *cb, void *data) {
    (void)cursor; (void)maxResults;
    post_fetch_inbox(cb, data);
}
/* the inbox is empty, so any message id named is unknown */
EXPORT void NimbleBridge_InboxService_deleteMessages(char **messageIds, void *cb, void *data) {
    NError *e = identity_error(MESSAGING_DOMAIN);
    if (!e && strv_len(messageIds) > 0) e = err_new(MESSAGING_DOMAIN, 105, "message not found");
    post_error_cb(cb, data, e);
}
EXPORT void NimbleBridge_InboxService_updateReadStatus(char **messageIds, int readStatus, void *cb, void *data) {
    (void)readStatus;
    NimbleBridge_InboxService_deleteMessages(messageIds, cb, data);
}
typedef struct { const char *groupId; const char *messageContent; } OutgoingBroadcast;
typedef void (*BroadcastCb)(ItemArray messages, NError *error, void *data);
static void run_broadcast(Job *j) {
    ItemArray none = { 0, NULL };
    ((BroadcastCb)j->cb)(none, (NError *)j->p[0], j->data);
}
static void post_broadcast(void *cb, void *data, const char *reason) {
    Job *j = job_new(run_broadcast, cb, data);
    j->p[0] = identity_error(MESSAGING_DOMAIN);
    if (!j->p[0]) j->p[0] = err_new(MESSAGING_DOMAIN, 115, reason);
    post(j);
}
EXPORT void NimbleBridge_InboxService_sendBroadcastMessage(OutgoingBroadcast message, void *cb, void *data) {
    (void)message;
    post_broadcast(cb, data, "not a member of the group");
}
EXPORT void NimbleBridge_InboxService_fetchBroadcast(const char *broadcastId, void *cb, void *data) {
    (void)broadcastId;
    post_broadcast(cb, data, "broadcast not found");
}

typedef struct { char *groupId; } Group;
EXPORT void NimbleBridge_GroupsGroup_dispose(Group *g) {
    if (!g) return;
    free(g->groupId);
    free(g);
}
typedef struct {
    long long creator, dateCreated, size, maxSize, lastAccessDate;
    char *groupTypeId;
    NMap *attributes;
    ItemArray rolesArray;
    unsigned char hasOverriddenJoinOptions, isFreeJoin, canInviteToJoin, isPasswordProtected, canUserRequestMembership;
    char *shortName;
    char *inviteURLKey;
} GroupDetails;
EXPORT GroupDetails NimbleBridge_DetailedGroup_getDetails(Group *g) {
    GroupDetails d;
    memset(&d, 0, sizeof d);
    d.size = 1;
    d.maxSize = 1;
    d.groupTypeId = strdup("standin");
    d.attributes = &g_no_parameters;
    d.shortName = g ? sdup(g->groupId) : NULL;
    d.inviteURLKey = strdup("");
    return d;
}

/* ------------------------------------------------------------------------------------------ */
/* purchases: unpaid unless a test says otherwise                                             */
/* ------------------------------------------------------------------------------------------ */

enum { TXN_UNDEFINED, TXN_USER_INITIATED, TXN_WAITING_PREPURCHASE, TXN_WAITING_PLATFORM, TXN_WAITING_VERIFICATION,
       TXN_WAITING_GRANT, TXN_WAITING_FINALIZE, TXN_WAITING_PARENTAL, TXN_COMPLETE };
enum { TXN_TYPE_PURCHASE, TXN_TYPE_RESTORE, TXN_TYPE_RECOVERY };
#define MTX_NOT_CHARGED 20000
#define MTX_UNKNOWN_SKU 20004
#define MTX_UNKNOWN_TRANSACTION 20005
#define MAX_ITEMS 64
#define MAX_TRANSACTIONS 64

typedef struct { char *sku, *title, *description, *price, *additionalInfo; float priceDecimal; int type; } Item;
typedef struct {
    char *id, *sku, *receipt;
    int type, state;
    float price;
    double timestamp;
    NError *error;
} Transaction;

static Item g_items[MAX_ITEMS];
static int g_item_count;
static Transaction *g_transactions[MAX_TRANSACTIONS];  /* unfinished transactions */
static int g_purchases_paid;

static Transaction *txn_copy(const Transaction *t) {
    Transaction *c = (Transaction *)calloc(1, sizeof(Transaction));
    c->id = sdup(t->id);
    c->sku = sdup(t->sku);
    c->receipt = sdup(t->receipt);
    c->type = t->type;
    c->state = t->state;
    c->price = t->price;
    c->timestamp = t->timestamp;
    c->error = err_copy(t->error);
    return c;
}
EXPORT void NimbleBridge_MTXTransaction_dispose(Transaction *t) {
    if (!t) return;
    free(t->id); free(t->sku); free(t->receipt);
    NimbleBridge_Error_dispose(t->error);
    free(t);
}
EXPORT char *NimbleBridge_MTXTransaction_getTransactionId(Transaction *t) { return sdup(t->id); }
EXPORT char *NimbleBridge_MTXTransaction_getItemSku(Transaction *t) { return sdup(t->sku); }
EXPORT int NimbleBridge_MTXTransaction_getTransactionType(Transaction *t) { return t->type; }
EXPORT int NimbleBridge_MTXTransaction_getTransactionState(Transaction *t) { return t->state; }
EXPORT float NimbleBridge_MTXTransaction_getPriceDecimal(Transaction *t) { return t->price; }
EXPORT double NimbleBridge_MTXTransaction_getTimestamp(Transaction *t) { return t->timestamp; }
EXPORT char *NimbleBridge_MTXTransaction_getReceipt(Transaction *t) { return sdup(t->receipt); }
EXPORT char *NimbleBridge_MTXTransaction_getAdditionalInfo(Transaction *t) { (void)t; return strdup("{}"); }
EXPORT NError *NimbleBridge_MTXTransaction_getError(Transaction *t) { return err_copy(t->error); }

static Item *item_copy(const Item *i) {
    Item *c = (Item *)calloc(1, sizeof(Item));
    c->sku = sdup(i->sku); c->title = sdup(i->title); c->description = sdup(i->description);
    c->price = sdup(i->price); c->additionalInfo = sdup(i->additionalInfo);
    c->priceDecimal = i->priceDecimal;
    c->type = i->type;
    return c;
}
EXPORT void NimbleBridge_MTXCatalogItem_dispose(Item *i) {
    if (!i) return;
    free(i->sku); free(i->title); free(i->description); free(i->price); free(i->additionalInfo);
    free(i);
}
EXPORT char *NimbleBridge_MTXCatalogItem_getSku(Item *i) { return sdup(i->sku); }
EXPORT char *NimbleBridge_MTXCatalogItem_getTitle(Item *i) { return sdup(i->title); }
EXPORT char *NimbleBridge_MTXCatalogItem_getDescription(Item *i) { return sdup(i->description); }
EXPORT float NimbleBridge_MTXCatalogItem_getPriceDecimal(Item *i) { return i->priceDecimal; }
EXPORT char *NimbleBridge_MTXCatalogItem_getPriceWithCurrencyAndFormat(Item *i) { return sdup(i->price); }
EXPORT char *NimbleBridge_MTXCatalogItem_getAdditionalInfo(Item *i) { return sdup(i->additionalInfo); }
EXPORT char *NimbleBridge_MTXCatalogItem_getMetaDataUrl(Item *i) { (void)i; return strdup(""); }
EXPORT int NimbleBridge_MTXCatalogItem_getItemType(Item *i) { return i->type; }

/* the store's catalog: the cash SKUs of the catalog the app ships
   (004_BravoNor/Resources/DataAssets/Store/Catalog.json, found above this library's folder), each
   under its id on the device's store (its "platformIdentifiers" entry, or the store's prefix and
   the SKU id), priced at its cost in cents; read on first use */
typedef struct JValue {
    int type;  /* 0 literal, 1 number, 2 string, 3 array, 4 object */
    char *str;
    double num;
    int n;
    char **keys;
    struct JValue **items;
} JValue;

static void json_ws(const char **p) { while (**p == ' ' || **p == '\t' || **p == '\n' || **p == '\r') (*p)++; }

static char *json_string(const char **p) {
    size_t cap = 16, len = 0;
    char *out = (char *)malloc(cap);
    (*p)++;
    while (**p && **p != '"') {
        char c = *(*p)++;
        if (c == '\\' && **p) {
            c = *(*p)++;
            if (c == 'n') c = '\n';
            else if (c == 't') c = '\t';
            else if (c == 'u') { c = '?'; for (int i = 0; i < 4 && **p; i++) (*p)++; }
        }
        if (len + 2 > cap) out = (char *)realloc(out, cap *= 2);
        out[len++] = c;
    }
    if (**p == '"') (*p)++;
    out[len] = 0;
    return out;
}

static JValue *json_value(const char **p);

static void json_add(JValue *v, char *key, JValue *item) {
    v->keys = (char **)realloc(v->keys, sizeof(char *) * (size_t)(v->n + 1));
    v->items = (JValue **)realloc(v->items, sizeof(JValue *) * (size_t)(v->n + 1));
    v->keys[v->n] = key;
    v->items[v->n] = item;
    v->n++;
}

static JValue *json_value(const char **p) {
    JValue *v = (JValue *)calloc(1, sizeof(JValue));
    json_ws(p);
    if (**p == '"') { v->type = 2; v->str = json_string(p); }
    else if (**p == '{' || **p == '[') {
        char close = **p == '{' ? '}' : ']';
        v->type = close == '}' ? 4 : 3;
        (*p)++;
        json_ws(p);
        while (**p && **p != close) {
            char *key = NULL;
            if (v->type == 4) {
                key = json_string(p);
                json_ws(p);
                if (**p == ':') (*p)++;
            }
            json_add(v, key, json_value(p));
            json_ws(p);
            if (**p == ',') { (*p)++; json_ws(p); }
            else if (**p != close) break;
        }
        if (**p == close) (*p)++;
    }
    else if (**p == '-' || (**p >= '0' && **p <= '9')) { v->type = 1; v->num = strtod(*p, (char **)p); }
    else { while (**p >= 'a' && **p <= 'z') (*p)++; }
    return v;
}

static void json_free(JValue *v) {
    if (!v) return;
    for (int i = 0; i < v->n; i++) { free(v->keys[i]); json_free(v->items[i]); }
    free(v->keys); free(v->items); free(v->str);
    free(v);
}

static JValue *json_get(JValue *v, const char *key, int type) {
    for (int i = 0; v && v->type == 4 && i < v->n; i++)
        if (strcmp(v->keys[i], key) == 0) return v->items[i]->type == type ? v->items[i] : NULL;
    return NULL;
}

#define CATALOG_PATH "004_BravoNor/Resources/DataAssets/Store/Catalog.json"
static int g_catalog_loaded;

static char *shipped_catalog(void) {
    Dl_info info;
    char *dir = NULL;
    if (dladdr((void *)&shipped_catalog, &info) && info.dli_fname) dir = realpath(info.dli_fname, NULL);
    while (dir && strrchr(dir, '/') && strrchr(dir, '/') != dir) {
        *strrchr(dir, '/') = 0;
        char *path = sfmt("%s/%s", dir, CATALOG_PATH);
        FILE *f = fopen(path, "rb");
        free(path);
        if (!f) continue;
        fseek(f, 0, SEEK_END);
        long size = ftell(f);
        fseek(f, 0, SEEK_SET);
        char *text = (char *)calloc((size_t)size + 1, 1);
        if (fread(text, 1, (size_t)size, f) != (size_t)size) text[0] = 0;
        fclose(f);
        free(dir);
        return text;
    }
    free(dir);
    return NULL;
}

/* the device's store: the one of the platform the engine reports (BRAVONOR_PLATFORM, the Windows
   player by default), with the platform key and id prefix the catalog uses for it */
static void device_store(const char **platform, const char **prefix) {
    const char *device = getenv("BRAVONOR_PLATFORM");
    if (device && strncmp(device, "Android", 7) == 0) { *platform = "gp"; *prefix = ""; }
    else if (device && strncmp(device, "IPhone", 6) == 0) { *platform = "ios"; *prefix = "com.example.mtx."; }
    else { *platform = "cheat"; *prefix = "cheat."; }
}

static void item_set(Item *item, const char *title, float priceDecimal) {
    free(item->title); free(item->description); free(item->price); free(item->additionalInfo);
    item->title = sdup(title);
    item->description = sdup(title);
    item->price = sfmt("$%.2f", priceDecimal);
    item->additionalInfo = strdup("{}");
    item->priceDecimal = priceDecimal;
    item->type = 2;
}

/* called with the lock held */
static void catalog_load(void) {
    if (g_catalog_loaded) return;
    g_catalog_loaded = 1;
    char *text = shipped_catalog();
    if (!text) { fprintf(stdout, "[NimbleCInterface] no %s above this library: the catalog is empty\n", CATALOG_PATH); return; }
    const char *platform, *prefix, *p = text;
    device_store(&platform, &prefix);
    JValue *root = json_value(&p);
    JValue *products = json_get(root, "products", 3);
    for (int i = 0; products && i < products->n; i++) {
        JValue *skus = json_get(products->items[i], "skus", 3);
        for (int k = 0; skus && k < skus->n && g_item_count < MAX_ITEMS; k++) {
            JValue *sku = skus->items[k], *id = json_get(sku, "id", 2), *currency = json_get(sku, "currency", 2);
            JValue *cost = json_get(sku, "cost", 1), *named = json_get(json_get(sku, "platformIdentifiers", 4), platform, 2);
            if (!id || !currency || strcmp(currency->str, "cash") != 0) continue;
            Item *item = &g_items[g_item_count++];
            item->sku = named ? strdup(named->str) : sfmt("%s%s", prefix, id->str);
            item_set(item, id->str, cost ? (float)(cost->num / 100.0) : 0.0f);
        }
    }
    json_free(root);
    free(text);
}

static Item *item_find(const char *sku) {
    catalog_load();
    for (int i = 0; sku && i < g_item_count; i++)
        if (strcmp(g_items[i].sku, sku) == 0) return &g_items[i];
    return NULL;
}
static Transaction **txn_slot(const char *id) {
    for (int i = 0; id && i < MAX_TRANSACTIONS; i++)
        if (g_transactions[i] && strcmp(g_transactions[i]->id, id) == 0) return &g_transactions[i];
    return NULL;
}

/* callback(transaction copy, data) */
typedef void (*TransactionCb)(Transaction *transaction, void *data);
static void run_txn_cb(Job *j) { ((TransactionCb)j->cb)((Transaction *)j->p[0], j->data); }
/* called with the lock held */
static void post_txn(const Transaction *t, void *cb, void *data) {
    Job *j = job_new(run_txn_cb, cb, data);
    j->p[0] = txn_copy(t);
    post(j);
}

/* the store's answer: paid gives a receipt and waits for the item grant; unpaid ends with
   error 20000 (nothing charged) and waits for the finalize */
static void answer_purchase(Transaction *t, void *receiptCb, void *receiptData, void *purchaseCb, void *purchaseData) {
    if (g_purchases_paid) {
        t->state = TXN_WAITING_GRANT;
        free(t->receipt);
        t->receipt = sfmt("standin-receipt-%s", t->id);
        post_txn(t, receiptCb, receiptData);
    }
    else {
        t->state = TXN_WAITING_FINALIZE;
        NimbleBridge_Error_dispose(t->error);
        t->error = err_new(MTX_DOMAIN, MTX_NOT_CHARGED, "payment not completed: this store takes no payment");
    }
    post_txn(t, purchaseCb, purchaseData);
}

EXPORT NError *NimbleBridge_MTX_purchaseItem(const char *sku, void *receiptCb, void *receiptData, void *purchaseCb, void *purchaseData) {
    NError *e = NULL;
    LOCK();
    Item *item = item_find(sku);
    Transaction **slot = txn_slot(NULL);
    for (int i = 0; !slot && i < MAX_TRANSACTIONS; i++) if (!g_transactions[i]) slot = &g_transactions[i];
    if (!item) e = err_new(MTX_DOMAIN, MTX_UNKNOWN_SKU, "item not in the catalog");
    else if (!slot) e = err_new(MTX_DOMAIN, MTX_UNKNOWN_TRANSACTION, "too many unfinished transactions");
    else {
        Transaction *t = (Transaction *)calloc(1, sizeof(Transaction));
        t->id = sfmt("standin-txn-%d", seq_next());
        t->sku = strdup(sku);
        t->type = TXN_TYPE_PURCHASE;
        t->state = TXN_WAITING_PLATFORM;
        t->price = item->priceDecimal;
        t->timestamp = (double)now_ms() / 1000.0;
        *slot = t;
        answer_purchase(t, receiptCb, receiptData, purchaseCb, purchaseData);
    }
    UNLOCK();
    return e;
}

EXPORT NError *NimbleBridge_MTX_itemGranted(const char *transactionId, int itemType, void *cb, void *data) {
    (void)itemType;
    NError *e = NULL;
    LOCK();
    Transaction **slot = txn_slot(transactionId);
    if (!slot || (*slot)->state != TXN_WAITING_GRANT) e = err_new(MTX_DOMAIN, MTX_UNKNOWN_TRANSACTION, "no transaction waiting for an item grant");
    else {
        (*slot)->state = TXN_WAITING_FINALIZE;
        post_txn(*slot, cb, data);
    }
    UNLOCK();
    return e;
}

EXPORT NError *NimbleBridge_MTX_finalizeTransaction(const char *transactionId, void *cb, void *data) {
    NError *e = NULL;
    LOCK();
    Transaction **slot = txn_slot(transactionId);
    if (!slot) e = err_new(MTX_DOMAIN, MTX_UNKNOWN_TRANSACTION, "transaction not found");
    else {
        (*slot)->state = TXN_COMPLETE;
        post_txn(*slot, cb, data);
        NimbleBridge_MTXTransaction_dispose(*slot);
        *slot = NULL;
    }
    UNLOCK();
    return e;
}

/* carries an unfinished transaction on from where it stands */
EXPORT NError *NimbleBridge_MTX_resumeTransaction(const char *transactionId, void *receiptCb, void *receiptData, void *purchaseCb, void *purchaseData,
                                                  void *grantCb, void *grantData, void *finalizeCb, void *finalizeData) {
    (void)grantCb; (void)grantData; (void)finalizeCb; (void)finalizeData;
    NError *e = NULL;
    LOCK();
    Transaction **slot = txn_slot(transactionId);
    if (!slot) e = err_new(MTX_DOMAIN, MTX_UNKNOWN_TRANSACTION, "transaction not found");
    else if ((*slot)->state <= TXN_WAITING_PLATFORM) answer_purchase(*slot, receiptCb, receiptData, purchaseCb, purchaseData);
    else post_txn(*slot, (*slot)->state == TXN_WAITING_GRANT ? receiptCb : purchaseCb,
                  (*slot)->state == TXN_WAITING_GRANT ? receiptData : purchaseData);
    UNLOCK();
    return e;
}

EXPORT void **NimbleBridge_MTX_getRecoveredTransactions(void) {
    void **out = (void **)calloc(MAX_TRANSACTIONS + 1, sizeof(void *));
    int n = 0;
    LOCK();
    for (int i = 0; i < MAX_TRANSACTIONS; i++) {
        if (!g_transactions[i]) continue;
        out[n] = txn_copy(g_transactions[i]);
        ((Transaction *)out[n])->type = TXN_TYPE_RECOVERY;
        n++;
    }
    UNLOCK();
    return out;
}

EXPORT void **NimbleBridge_MTX_getAvailableCatalogItems(void) {
    void **out;
    LOCK();
    catalog_load();
    out = (void **)calloc((size_t)g_item_count + 1, sizeof(void *));
    for (int i = 0; i < g_item_count; i++) out[i] = item_copy(&g_items[i]);
    UNLOCK();
    return out;
}

EXPORT void NimbleBridge_MTX_refreshAvailableCatalogItems(void) {
    notify("nimble.notification.mtx.refreshcatalogfinished", "result", "1");
}

/* the array only; its items were handed to managed wrappers */
EXPORT void NimbleBridge_MTX_disposeArray(void **array) { free(array); }

/* test hooks: a catalog item, and whether the store takes payment */
EXPORT void NimbleStub_addCatalogItem(const char *sku, const char *title, float priceDecimal) {
    LOCK();
    Item *item = item_find(sku);
    if (!item && g_item_count < MAX_ITEMS) {
        item = &g_items[g_item_count++];
        item->sku = strdup(sku);
    }
    if (item) item_set(item, title, priceDecimal);
    UNLOCK();
}
EXPORT void NimbleStub_setPurchasesPaid(int paid) { g_purchases_paid = paid; }

/* ------------------------------------------------------------------------------------------ */
/* environment and push                                                                       */
/* ------------------------------------------------------------------------------------------ */

/* this machine's device id: the same on every run */
static char *device_id(void) {
    char host[256] = "localhost";
    gethostname(host, sizeof host - 1);
    return sfmt("%016llx", hash_of(host));
}
EXPORT char *NimbleBridge_SynergyEnvironment_getEADeviceId(void) { return device_id(); }
EXPORT char *NimbleBridge_SynergyEnvironment_getSynergyId(void) {
    LOCK();
    char *id = self() ? sfmt("synergy-%s", self()->personaId) : NULL;
    UNLOCK();
    return id;
}

/* players under this age do not use the online features */
EXPORT int NimbleBridge_ApplicationEnvironment_getAgeCompliance(void) { return COPPA_AGE_YEARS; }
EXPORT void NimbleBridge_ApplicationEnvironment_refreshAgeCompliance(void) {
    notify("nimble.notification.age_compliance_refreshed", "result", "1");
}

/* push: no push service reaches this machine, so registering fails; turning push off is
   taken as tracked */
typedef struct { void *onRegistrationSuccess, *onConnectionError, *onTrackingSuccess, *onGetInAppSuccess, *data; } PushCallbacks;
typedef void (*PushResponseCb)(int statusCode, const char *response, void *data);
static void run_push_cb(Job *j) { ((PushResponseCb)j->cb)(j->n[0], j->s[0], j->data); }
static void post_push(void *cb, void *data, int statusCode, const char *response) {
    Job *j = job_new(run_push_cb, cb, data);
    j->n[0] = statusCode;
    j->s[0] = strdup(response);
    post(j);
}
EXPORT void NimbleBridge_PushTNG_start(const char *userAlias, double dateOfBirth, int sandbox, PushCallbacks callbacks) {
    (void)userAlias; (void)dateOfBirth; (void)sandbox;
    post_push(callbacks.onConnectionError, callbacks.data, 503, "push service not available");
}
EXPORT void NimbleBridge_PushTNG_startDisabled(const char *userAlias, double dateOfBirth, int reason, int sandbox, PushCallbacks callbacks) {
    (void)userAlias; (void)dateOfBirth; (void)sandbox;
    char *response = sfmt("{\"disabled\":true,\"reason\":%d}", reason);
    post_push(callbacks.onTrackingSuccess, callbacks.data, 200, response);
    free(response);
}
