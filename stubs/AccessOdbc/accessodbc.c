/*
 * Stands in for the "Microsoft Access Driver (*.mdb)" ODBC driver that the image manager service
 * (SybeVan.ImageManager, DirectoryWatch.cs and its neighbours) opens with
 * "Driver={Microsoft Access Driver (*.mdb)};Dbq=<install>/ImageManager.mdb".
 *
 * A small ODBC 3 driver for unixODBC that keeps the catalogue in an SQLite file (libsqlite3) and runs
 * the Access SQL the service sends, rewritten where SQLite differs:
 *   SELECT TOP n ...          -> ... LIMIT n
 *   the column name Index     -> "Index"
 *   ALTER TABLE t ADD a type NULL, b type NULL  -> one ALTER TABLE t ADD COLUMN per column
 *   LIKE with Access patterns (%, _, [set], [!set]) matched case-insensitively by an own like().
 * Column types are reported as Access reports them (declared INTEGER -> SQL_INTEGER, SMALLINT,
 * BIT, DATETIME -> SQL_TYPE_TIMESTAMP, text -> SQL_VARCHAR); COUNT(*) and other integer
 * expressions are SQL_INTEGER. Datetimes are stored as text 'YYYY-MM-DD HH:MM:SS[.fff]'.
 * Only the calls the .NET ODBC provider (through unixODBC) makes are implemented.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <sqlite3.h>
#include <sql.h>
#include <sqlext.h>
#include <sqlucode.h>

#define MAXCOLS 64
#define MAXPARAMS 64

typedef struct diag { char state[6]; int native; char msg[1300]; int set; } diag;

typedef struct env { diag d; SQLINTEGER odbcver; } env;

typedef struct dbc { diag d; sqlite3 *db; char path[1024]; SQLUINTEGER autocommit; } dbc;

typedef struct desc { diag d; int dummy; } desc;

typedef struct param {
    int bound; SQLSMALLINT ctype, sqltype; SQLPOINTER ptr; SQLLEN buflen; SQLLEN *ind;
} param;

typedef struct stmt {
    diag d; dbc *c;
    char *sql;                   /* translated SQL */
    sqlite3_stmt *st;            /* statement holding the result (or last run) */
    int has_row, pending_row, done, ncols, coltypes_known;
    SQLSMALLINT coltype[MAXCOLS];
    SQLLEN getdata_off[MAXCOLS]; int getdata_col;
    SQLLEN rowcount;
    param p[MAXPARAMS];
    desc ard, apd, ird, ipd;
} stmt;

/* ---------- diagnostics ---------- */

static SQLRETURN set_diag(diag *d, const char *state, int native, const char *msg)
{
    snprintf(d->state, sizeof d->state, "%s", state);
    d->native = native;
    snprintf(d->msg, sizeof d->msg, "[AccessOdbc] %s", msg ? msg : "");
    d->set = 1;
    return SQL_ERROR;
}

static diag *handle_diag(SQLSMALLINT type, SQLHANDLE h)
{
    if (!h) return NULL;
    switch (type) {
    case SQL_HANDLE_ENV: return &((env *)h)->d;
    case SQL_HANDLE_DBC: return &((dbc *)h)->d;
    case SQL_HANDLE_STMT: return &((stmt *)h)->d;
    case SQL_HANDLE_DESC: return &((desc *)h)->d;
    }
    return NULL;
}

static SQLRETURN sqlite_diag(stmt *s, int rc)
{
    const char *state = "HY000";
    if (rc == SQLITE_CONSTRAINT) state = "23000";
    else if (rc == SQLITE_BUSY || rc == SQLITE_LOCKED) state = "HYT00";
    else if (rc == SQLITE_ERROR) state = "42000";
    return set_diag(&s->d, state, rc, sqlite3_errmsg(s->c->db));
}

/* ---------- strings ---------- */

static void copy_out(const char *src, SQLCHAR *dst, SQLSMALLINT buflen, SQLSMALLINT *outlen)
{
    size_t n = strlen(src);
    if (outlen) *outlen = (SQLSMALLINT)n;
    if (dst && buflen > 0) {
        size_t m = n < (size_t)(buflen - 1) ? n : (size_t)(buflen - 1);
        memcpy(dst, src, m);
        dst[m] = 0;
    }
}

static char *dup_n(const char *s, SQLINTEGER len)
{
    size_t n = (len == SQL_NTS) ? strlen(s) : (size_t)len;
    char *r = malloc(n + 1);
    memcpy(r, s, n);
    r[n] = 0;
    return r;
}

/* UTF-16 (SQLWCHAR) <-> UTF-8 */
static char *w_to_utf8(const SQLWCHAR *w, SQLLEN nchars)
{
    char *out = malloc(nchars * 3 + 1), *o = out;
    for (SQLLEN i = 0; i < nchars; i++) {
        unsigned int c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < nchars) {
            c = 0x10000 + ((c - 0xD800) << 10) + (w[i + 1] - 0xDC00);
            i++;
        }
        if (c < 0x80) *o++ = (char)c;
        else if (c < 0x800) { *o++ = 0xC0 | (c >> 6); *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | (c >> 12); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | (c >> 18); *o++ = 0x80 | ((c >> 12) & 0x3F); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    return out;
}

static SQLLEN utf8_to_w(const unsigned char *s, SQLWCHAR *w)
{
    SQLLEN n = 0;
    while (*s) {
        unsigned int c = *s++;
        if (c >= 0xF0) { c = ((c & 7) << 18) | ((s[0] & 0x3F) << 12) | ((s[1] & 0x3F) << 6) | (s[2] & 0x3F); s += 3; }
        else if (c >= 0xE0) { c = ((c & 15) << 12) | ((s[0] & 0x3F) << 6) | (s[1] & 0x3F); s += 2; }
        else if (c >= 0xC0) { c = ((c & 31) << 6) | (s[0] & 0x3F); s += 1; }
        if (c >= 0x10000) {
            c -= 0x10000;
            if (w) { w[n] = 0xD800 + (c >> 10); w[n + 1] = 0xDC00 + (c & 0x3FF); }
            n += 2;
        } else {
            if (w) w[n] = (SQLWCHAR)c;
            n++;
        }
    }
    return n;
}

/* ---------- Access LIKE: %, _, [set], [!set], case-insensitive ---------- */

static int like_match(const unsigned char *p, const unsigned char *s)
{
    while (*p) {
        if (*p == '%') {
            while (*p == '%') p++;
            if (!*p) return 1;
            for (; *s; s++)
                if (like_match(p, s)) return 1;
            return 0;
        }
        if (!*s) return 0;
        if (*p == '_') { p++; s++; continue; }
        if (*p == '[') {
            const unsigned char *q = p + 1;
            int neg = 0, hit = 0;
            if (*q == '!') { neg = 1; q++; }
            while (*q && *q != ']') {
                if (q[1] == '-' && q[2] && q[2] != ']') {
                    if (tolower(*s) >= tolower(q[0]) && tolower(*s) <= tolower(q[2])) hit = 1;
                    q += 3;
                } else {
                    if (tolower(*q) == tolower(*s)) hit = 1;
                    q++;
                }
            }
            if (hit == neg) return 0;
            p = *q ? q + 1 : q;
            s++;
            continue;
        }
        if (tolower(*p) != tolower(*s)) return 0;
        p++; s++;
    }
    return *s == 0;
}

static void like_func(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
    const unsigned char *pat = sqlite3_value_text(argv[0]);
    const unsigned char *str = sqlite3_value_text(argv[1]);
    (void)argc;
    if (!pat || !str) { sqlite3_result_null(ctx); return; }
    sqlite3_result_int(ctx, like_match(pat, str));
}

/* ---------- Access SQL -> SQLite SQL ---------- */

static int is_word(const char *p, const char *w)
{
    size_t n = strlen(w);
    return strncasecmp(p, w, n) == 0 && !(isalnum((unsigned char)p[n]) || p[n] == '_');
}

static const char *sqlite_type(const char *t, size_t n)
{
    if (n == 6 && strncasecmp(t, "string", 6) == 0) return "TEXT COLLATE NOCASE";
    if (n == 4 && strncasecmp(t, "text", 4) == 0) return "TEXT COLLATE NOCASE";
    if (n == 8 && strncasecmp(t, "datetime", 8) == 0) return "DATETIME";
    if (n == 8 && strncasecmp(t, "smallint", 8) == 0) return "SMALLINT";
    if (n == 3 && strncasecmp(t, "bit", 3) == 0) return "BIT";
    return NULL;
}

/* ALTER TABLE t ADD c1 type NULL, c2 type NULL ... -> one ALTER TABLE t ADD COLUMN per column */
static char *translate_alter(const char *sql)
{
    const char *p = sql + 5;
    char table[128], col[128], out[4096];
    size_t o = 0;
    while (isspace((unsigned char)*p)) p++;
    if (!is_word(p, "TABLE")) return NULL;
    p += 5;
    if (sscanf(p, " %127[A-Za-z0-9_]", table) != 1) return NULL;
    p = strstr(p, table) + strlen(table);
    while (isspace((unsigned char)*p)) p++;
    if (!is_word(p, "ADD")) return NULL;
    p += 3;
    if (is_word(p + strspn(p, " "), "COLUMN")) p += strspn(p, " ") + 6;
    out[0] = 0;
    while (*p) {
        const char *t;
        size_t tn;
        while (isspace((unsigned char)*p) || *p == ',') p++;
        if (!*p) break;
        if (sscanf(p, "%127[A-Za-z0-9_]", col) != 1) return NULL;
        p += strlen(col);
        while (isspace((unsigned char)*p)) p++;
        t = p;
        while (isalnum((unsigned char)*p) || *p == '(' || *p == ')') p++;
        tn = (size_t)(p - t);
        {
            const char *st = sqlite_type(t, tn);
            char typ[128];
            if (!st) { snprintf(typ, sizeof typ, "%.*s", (int)tn, t); st = typ; }
            o += snprintf(out + o, sizeof out - o, "ALTER TABLE %s ADD COLUMN %s %s;", table, col, st);
        }
        while (*p && *p != ',') p++;   /* NULL / NOT NULL: SQLite columns are nullable */
    }
    return strdup(out);
}

static char *translate(const char *sql)
{
    size_t n = strlen(sql);
    char *out = malloc(n * 2 + 64);
    size_t o = 0;
    const char *p = sql;
    long top = -1;
    while (isspace((unsigned char)*p)) p++;
    if (is_word(p, "ALTER")) {
        char *r = translate_alter(p);
        if (r) { free(out); return r; }
    }
    while (*p) {
        if (*p == '\'') {                     /* copy string literal as is */
            out[o++] = *p++;
            while (*p) {
                if (*p == '\'' && p[1] == '\'') { out[o++] = *p++; out[o++] = *p++; continue; }
                if (*p == '\'') { out[o++] = *p++; break; }
                out[o++] = *p++;
            }
            continue;
        }
        if ((isalpha((unsigned char)*p) || *p == '_') && (p == sql || !(isalnum((unsigned char)p[-1]) || p[-1] == '_' || p[-1] == '.'))) {
            if (is_word(p, "TOP") && o >= 7) {
                const char *q = p + 3;
                char *e;
                long v;
                while (isspace((unsigned char)*q)) q++;
                v = strtol(q, &e, 10);
                if (e != q) { top = v; p = e; continue; }
            }
            if (is_word(p, "Index")) {
                memcpy(out + o, "\"Index\"", 7);
                o += 7; p += 5;
                continue;
            }
            while (isalnum((unsigned char)*p) || *p == '_') out[o++] = *p++;
            continue;
        }
        out[o++] = *p++;
    }
    while (o > 0 && (isspace((unsigned char)out[o - 1]) || out[o - 1] == ';')) o--;
    out[o] = 0;
    if (top >= 0) o += sprintf(out + o, " LIMIT %ld", top);
    return out;
}

/* ---------- datetimes ---------- */

static void ts_to_text(const SQL_TIMESTAMP_STRUCT *t, char *buf)
{
    unsigned ms = t->fraction / 1000000;
    if (ms)
        sprintf(buf, "%04d-%02u-%02u %02u:%02u:%02u.%03u", t->year, t->month, t->day, t->hour, t->minute, t->second, ms);
    else
        sprintf(buf, "%04d-%02u-%02u %02u:%02u:%02u", t->year, t->month, t->day, t->hour, t->minute, t->second);
}

static int text_to_ts(const char *s, SQL_TIMESTAMP_STRUCT *t)
{
    int y = 0, mo = 0, d = 0, h = 0, mi = 0, se = 0, n;
    char frac[16] = "";
    memset(t, 0, sizeof *t);
    n = sscanf(s, "%d-%d-%d %d:%d:%d.%9[0-9]", &y, &mo, &d, &h, &mi, &se, frac);
    if (n < 3) return 0;
    t->year = y; t->month = mo; t->day = d; t->hour = h; t->minute = mi; t->second = se;
    if (frac[0]) {
        char f[10] = "000000000";
        memcpy(f, frac, strlen(frac) < 9 ? strlen(frac) : 9);
        t->fraction = (SQLUINTEGER)strtoul(f, NULL, 10);
    }
    return 1;
}

/* ---------- handles ---------- */

SQLRETURN SQL_API SQLAllocHandle(SQLSMALLINT type, SQLHANDLE in, SQLHANDLE *out)
{
    switch (type) {
    case SQL_HANDLE_ENV: {
        env *e = calloc(1, sizeof *e);
        e->odbcver = SQL_OV_ODBC3;
        *out = e;
        return SQL_SUCCESS;
    }
    case SQL_HANDLE_DBC: {
        dbc *c = calloc(1, sizeof *c);
        c->autocommit = SQL_AUTOCOMMIT_ON;
        *out = c;
        return SQL_SUCCESS;
    }
    case SQL_HANDLE_STMT: {
        stmt *s = calloc(1, sizeof *s);
        s->c = (dbc *)in;
        s->rowcount = -1;
        *out = s;
        return SQL_SUCCESS;
    }
    }
    *out = NULL;
    return SQL_ERROR;
}

static void stmt_close(stmt *s)
{
    if (s->st) { sqlite3_finalize(s->st); s->st = NULL; }
    s->has_row = s->pending_row = s->done = 0;
    s->getdata_col = -1;
}

SQLRETURN SQL_API SQLFreeHandle(SQLSMALLINT type, SQLHANDLE h)
{
    if (type == SQL_HANDLE_STMT) {
        stmt *s = h;
        stmt_close(s);
        free(s->sql);
    } else if (type == SQL_HANDLE_DBC) {
        dbc *c = h;
        if (c->db) sqlite3_close_v2(c->db);
    }
    free(h);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLFreeStmt(SQLHSTMT h, SQLUSMALLINT option)
{
    stmt *s = h;
    if (option == SQL_DROP) return SQLFreeHandle(SQL_HANDLE_STMT, h);
    if (option == SQL_CLOSE) stmt_close(s);
    if (option == SQL_RESET_PARAMS) memset(s->p, 0, sizeof s->p);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLCloseCursor(SQLHSTMT h)
{
    stmt_close(h);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLCancel(SQLHSTMT h)
{
    (void)h;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLSetEnvAttr(SQLHENV h, SQLINTEGER attr, SQLPOINTER val, SQLINTEGER len)
{
    (void)len;
    if (attr == SQL_ATTR_ODBC_VERSION) ((env *)h)->odbcver = (SQLINTEGER)(SQLLEN)val;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLGetEnvAttr(SQLHENV h, SQLINTEGER attr, SQLPOINTER val, SQLINTEGER buflen, SQLINTEGER *len)
{
    (void)buflen; (void)len;
    if (attr == SQL_ATTR_ODBC_VERSION && val) *(SQLINTEGER *)val = ((env *)h)->odbcver;
    return SQL_SUCCESS;
}

/* ---------- connection ---------- */

static int conn_value(const char *cs, const char *key, char *out, size_t outlen)
{
    size_t kn = strlen(key);
    const char *p = cs;
    while (*p) {
        while (*p == ';' || isspace((unsigned char)*p)) p++;
        if (strncasecmp(p, key, kn) == 0 && p[kn] == '=') {
            const char *v = p + kn + 1, *e;
            if (*v == '{') { v++; e = strchr(v, '}'); }
            else e = strchr(v, ';');
            if (!e) e = v + strlen(v);
            snprintf(out, outlen, "%.*s", (int)(e - v), v);
            return 1;
        }
        p = strchr(p, ';');
        if (!p) break;
    }
    return 0;
}

static SQLRETURN do_connect(dbc *c, const char *cs)
{
    int rc;
    if (!conn_value(cs, "DBQ", c->path, sizeof c->path) && !conn_value(cs, "Database", c->path, sizeof c->path))
        return set_diag(&c->d, "IM007", 0, "no Dbq= in the connection string");
    rc = sqlite3_open_v2(c->path, &c->db, SQLITE_OPEN_READWRITE | SQLITE_OPEN_FULLMUTEX, NULL);
    if (rc != SQLITE_OK) {
        char msg[1200];
        snprintf(msg, sizeof msg, "cannot open %s: %s", c->path, c->db ? sqlite3_errmsg(c->db) : "");
        if (c->db) { sqlite3_close_v2(c->db); c->db = NULL; }
        return set_diag(&c->d, "08001", rc, msg);
    }
    sqlite3_busy_timeout(c->db, 30000);
    sqlite3_exec(c->db, "PRAGMA journal_mode=WAL", NULL, NULL, NULL);
    sqlite3_create_function(c->db, "like", 2, SQLITE_UTF8 | SQLITE_DETERMINISTIC, NULL, like_func, NULL, NULL);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLDriverConnect(SQLHDBC h, SQLHWND hwnd, SQLCHAR *in, SQLSMALLINT inlen,
                                   SQLCHAR *out, SQLSMALLINT outmax, SQLSMALLINT *outlen, SQLUSMALLINT completion)
{
    dbc *c = h;
    char *cs = dup_n((const char *)in, inlen);
    SQLRETURN r;
    (void)hwnd; (void)completion;
    c->d.set = 0;
    r = do_connect(c, cs);
    if (SQL_SUCCEEDED(r)) copy_out(cs, out, outmax, outlen);
    free(cs);
    return r;
}

SQLRETURN SQL_API SQLDisconnect(SQLHDBC h)
{
    dbc *c = h;
    if (c->db) { sqlite3_close_v2(c->db); c->db = NULL; }
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLSetConnectAttr(SQLHDBC h, SQLINTEGER attr, SQLPOINTER val, SQLINTEGER len)
{
    dbc *c = h;
    (void)len;
    if (attr == SQL_ATTR_AUTOCOMMIT) {
        SQLUINTEGER v = (SQLUINTEGER)(SQLULEN)val;
        if (c->db && v != c->autocommit)
            sqlite3_exec(c->db, v == SQL_AUTOCOMMIT_OFF ? "BEGIN" : "COMMIT", NULL, NULL, NULL);
        c->autocommit = v;
    }
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLGetConnectAttr(SQLHDBC h, SQLINTEGER attr, SQLPOINTER val, SQLINTEGER buflen, SQLINTEGER *len)
{
    dbc *c = h;
    switch (attr) {
    case SQL_ATTR_AUTOCOMMIT:
        *(SQLUINTEGER *)val = c->autocommit;
        return SQL_SUCCESS;
    case SQL_ATTR_CONNECTION_DEAD:
        *(SQLUINTEGER *)val = c->db ? SQL_CD_FALSE : SQL_CD_TRUE;
        return SQL_SUCCESS;
    case SQL_ATTR_TXN_ISOLATION:
        *(SQLUINTEGER *)val = SQL_TXN_SERIALIZABLE;
        return SQL_SUCCESS;
    case SQL_ATTR_CURRENT_CATALOG: {
        SQLSMALLINT l;
        copy_out(c->path, val, (SQLSMALLINT)buflen, &l);
        if (len) *len = l;
        return SQL_SUCCESS;
    }
    }
    return set_diag(&c->d, "HY092", 0, "connection attribute not supported");
}

SQLRETURN SQL_API SQLEndTran(SQLSMALLINT type, SQLHANDLE h, SQLSMALLINT completion)
{
    dbc *c = h;
    if (type != SQL_HANDLE_DBC || !c->db || c->autocommit == SQL_AUTOCOMMIT_ON) return SQL_SUCCESS;
    sqlite3_exec(c->db, completion == SQL_COMMIT ? "COMMIT" : "ROLLBACK", NULL, NULL, NULL);
    sqlite3_exec(c->db, "BEGIN", NULL, NULL, NULL);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLGetInfo(SQLHDBC h, SQLUSMALLINT type, SQLPOINTER val, SQLSMALLINT buflen, SQLSMALLINT *len)
{
    dbc *c = h;
    const char *str = NULL;
    SQLUINTEGER u32 = 0;
    int is16 = 0;
    switch (type) {
    case SQL_DRIVER_ODBC_VER: str = "03.00"; break;
    case SQL_ODBC_VER: str = "03.00"; break;
    case SQL_DRIVER_NAME: str = "libaccessodbc.so"; break;
    case SQL_DRIVER_VER: str = "01.00.0000"; break;
    case SQL_DBMS_NAME: str = "SQLite"; break;
    case SQL_DBMS_VER: str = sqlite3_libversion(); break;
    case SQL_SERVER_NAME: case SQL_DATA_SOURCE_NAME: case SQL_USER_NAME: str = ""; break;
    case SQL_DATABASE_NAME: str = c->path; break;
    case SQL_IDENTIFIER_QUOTE_CHAR: str = "\""; break;
    case SQL_CATALOG_NAME_SEPARATOR: str = "."; break;
    case SQL_SEARCH_PATTERN_ESCAPE: str = "\\"; break;
    case SQL_DATA_SOURCE_READ_ONLY: str = "N"; break;
    case SQL_CATALOG_NAME: str = "N"; break;
    case SQL_NEED_LONG_DATA_LEN: str = "N"; break;
    case SQL_MULT_RESULT_SETS: str = "N"; break;
    case SQL_GETDATA_EXTENSIONS: u32 = SQL_GD_ANY_COLUMN | SQL_GD_ANY_ORDER | SQL_GD_BOUND; break;
    case SQL_TXN_CAPABLE: is16 = 1; u32 = SQL_TC_ALL; break;
    case SQL_CURSOR_COMMIT_BEHAVIOR: case SQL_CURSOR_ROLLBACK_BEHAVIOR: is16 = 1; u32 = SQL_CB_PRESERVE; break;
    case SQL_QUOTED_IDENTIFIER_CASE: case SQL_IDENTIFIER_CASE: is16 = 1; u32 = SQL_IC_MIXED; break;
    case SQL_MAX_CONCURRENT_ACTIVITIES: case SQL_MAX_DRIVER_CONNECTIONS: is16 = 1; u32 = 0; break;
    case SQL_CONCAT_NULL_BEHAVIOR: is16 = 1; u32 = SQL_CB_NULL; break;
    case SQL_SQL_CONFORMANCE: u32 = SQL_SC_SQL92_ENTRY; break;
    case SQL_ODBC_INTERFACE_CONFORMANCE: u32 = SQL_OIC_CORE; break;
    case SQL_ASYNC_MODE: u32 = SQL_AM_NONE; break;
    case SQL_DEFAULT_TXN_ISOLATION: u32 = SQL_TXN_SERIALIZABLE; break;
    case SQL_TXN_ISOLATION_OPTION: u32 = SQL_TXN_SERIALIZABLE; break;
    default:
        return set_diag(&c->d, "HY096", 0, "information type not supported");
    }
    if (str) {
        copy_out(str, val, buflen, len);
    } else if (is16) {
        if (val) *(SQLUSMALLINT *)val = (SQLUSMALLINT)u32;
        if (len) *len = 2;
    } else {
        if (val) *(SQLUINTEGER *)val = u32;
        if (len) *len = 4;
    }
    return SQL_SUCCESS;
}

/* ---------- statements ---------- */

SQLRETURN SQL_API SQLSetStmtAttr(SQLHSTMT h, SQLINTEGER attr, SQLPOINTER val, SQLINTEGER len)
{
    (void)h; (void)attr; (void)val; (void)len;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLGetStmtAttr(SQLHSTMT h, SQLINTEGER attr, SQLPOINTER val, SQLINTEGER buflen, SQLINTEGER *len)
{
    stmt *s = h;
    (void)buflen;
    if (len) *len = sizeof(SQLPOINTER);
    switch (attr) {
    case SQL_ATTR_APP_ROW_DESC: *(SQLPOINTER *)val = &s->ard; return SQL_SUCCESS;
    case SQL_ATTR_APP_PARAM_DESC: *(SQLPOINTER *)val = &s->apd; return SQL_SUCCESS;
    case SQL_ATTR_IMP_ROW_DESC: *(SQLPOINTER *)val = &s->ird; return SQL_SUCCESS;
    case SQL_ATTR_IMP_PARAM_DESC: *(SQLPOINTER *)val = &s->ipd; return SQL_SUCCESS;
    case SQL_ATTR_QUERY_TIMEOUT: case SQL_ATTR_MAX_ROWS: case SQL_ATTR_ROW_NUMBER:
        *(SQLULEN *)val = 0; return SQL_SUCCESS;
    case SQL_ATTR_CURSOR_TYPE: *(SQLULEN *)val = SQL_CURSOR_FORWARD_ONLY; return SQL_SUCCESS;
    case SQL_ATTR_CONCURRENCY: *(SQLULEN *)val = SQL_CONCUR_READ_ONLY; return SQL_SUCCESS;
    case SQL_ATTR_ROW_ARRAY_SIZE: *(SQLULEN *)val = 1; return SQL_SUCCESS;
    }
    return set_diag(&s->d, "HY092", 0, "statement attribute not supported");
}

SQLRETURN SQL_API SQLSetDescField(SQLHDESC h, SQLSMALLINT rec, SQLSMALLINT field, SQLPOINTER val, SQLINTEGER len)
{
    (void)h; (void)rec; (void)field; (void)val; (void)len;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLPrepare(SQLHSTMT h, SQLCHAR *sql, SQLINTEGER len)
{
    stmt *s = h;
    char *raw = dup_n((const char *)sql, len);
    s->d.set = 0;
    stmt_close(s);
    free(s->sql);
    s->sql = translate(raw);
    free(raw);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLBindParameter(SQLHSTMT h, SQLUSMALLINT ipar, SQLSMALLINT iotype, SQLSMALLINT ctype,
                                   SQLSMALLINT sqltype, SQLULEN colsize, SQLSMALLINT digits, SQLPOINTER ptr,
                                   SQLLEN buflen, SQLLEN *ind)
{
    stmt *s = h;
    (void)iotype; (void)colsize; (void)digits;
    if (ipar < 1 || ipar > MAXPARAMS) return set_diag(&s->d, "07009", 0, "parameter number out of range");
    s->p[ipar - 1] = (param){ 1, ctype, sqltype, ptr, buflen, ind };
    return SQL_SUCCESS;
}

static int bind_one(sqlite3_stmt *st, int idx, param *p)
{
    SQLLEN ind = p->ind ? *p->ind : SQL_NTS;
    SQLSMALLINT ct = p->ctype;
    char buf[64];
    if (ind == SQL_NULL_DATA || !p->ptr) return sqlite3_bind_null(st, idx);
    if (ct == SQL_C_DEFAULT) {
        switch (p->sqltype) {
        case SQL_INTEGER: ct = SQL_C_SLONG; break;
        case SQL_SMALLINT: ct = SQL_C_SSHORT; break;
        case SQL_BIT: ct = SQL_C_BIT; break;
        case SQL_TYPE_TIMESTAMP: case SQL_TIMESTAMP: ct = SQL_C_TYPE_TIMESTAMP; break;
        case SQL_WCHAR: case SQL_WVARCHAR: case SQL_WLONGVARCHAR: ct = SQL_C_WCHAR; break;
        default: ct = SQL_C_CHAR;
        }
    }
    switch (ct) {
    case SQL_C_CHAR: {
        SQLLEN n = (ind == SQL_NTS) ? (SQLLEN)strlen(p->ptr) : ind;
        return sqlite3_bind_text(st, idx, p->ptr, (int)n, SQLITE_TRANSIENT);
    }
    case SQL_C_WCHAR: {
        SQLLEN n = 0;
        char *u;
        int rc;
        if (ind == SQL_NTS) { while (((SQLWCHAR *)p->ptr)[n]) n++; }
        else n = ind / (SQLLEN)sizeof(SQLWCHAR);
        u = w_to_utf8(p->ptr, n);
        rc = sqlite3_bind_text(st, idx, u, -1, SQLITE_TRANSIENT);
        free(u);
        return rc;
    }
    case SQL_C_SLONG: case SQL_C_LONG: return sqlite3_bind_int(st, idx, *(SQLINTEGER *)p->ptr);
    case SQL_C_ULONG: return sqlite3_bind_int64(st, idx, *(SQLUINTEGER *)p->ptr);
    case SQL_C_SSHORT: case SQL_C_SHORT: return sqlite3_bind_int(st, idx, *(SQLSMALLINT *)p->ptr);
    case SQL_C_USHORT: return sqlite3_bind_int(st, idx, *(SQLUSMALLINT *)p->ptr);
    case SQL_C_BIT: case SQL_C_UTINYINT: return sqlite3_bind_int(st, idx, *(unsigned char *)p->ptr);
    case SQL_C_STINYINT: case SQL_C_TINYINT: return sqlite3_bind_int(st, idx, *(signed char *)p->ptr);
    case SQL_C_SBIGINT: return sqlite3_bind_int64(st, idx, *(SQLBIGINT *)p->ptr);
    case SQL_C_UBIGINT: return sqlite3_bind_int64(st, idx, (sqlite3_int64)*(SQLUBIGINT *)p->ptr);
    case SQL_C_DOUBLE: return sqlite3_bind_double(st, idx, *(SQLDOUBLE *)p->ptr);
    case SQL_C_FLOAT: return sqlite3_bind_double(st, idx, *(SQLREAL *)p->ptr);
    case SQL_C_TYPE_TIMESTAMP: case SQL_C_TIMESTAMP:
        ts_to_text(p->ptr, buf);
        return sqlite3_bind_text(st, idx, buf, -1, SQLITE_TRANSIENT);
    case SQL_C_TYPE_DATE: case SQL_C_DATE: {
        SQL_DATE_STRUCT *d = p->ptr;
        sprintf(buf, "%04d-%02u-%02u 00:00:00", d->year, d->month, d->day);
        return sqlite3_bind_text(st, idx, buf, -1, SQLITE_TRANSIENT);
    }
    case SQL_C_BINARY:
        return sqlite3_bind_blob(st, idx, p->ptr, (int)ind, SQLITE_TRANSIENT);
    }
    return SQLITE_MISMATCH;
}

SQLRETURN SQL_API SQLExecute(SQLHSTMT h)
{
    stmt *s = h;
    const char *tail;
    int pbase = 0, rc;
    s->d.set = 0;
    if (!s->sql) return set_diag(&s->d, "HY010", 0, "no statement prepared");
    stmt_close(s);
    s->rowcount = -1;
    s->coltypes_known = 0;
    tail = s->sql;
    while (tail && *tail) {
        sqlite3_stmt *st = NULL;
        int np, i;
        rc = sqlite3_prepare_v2(s->c->db, tail, -1, &st, &tail);
        if (rc != SQLITE_OK) return sqlite_diag(s, rc);
        if (!st) break;
        np = sqlite3_bind_parameter_count(st);
        for (i = 1; i <= np; i++) {
            param *p = (pbase + i - 1 < MAXPARAMS) ? &s->p[pbase + i - 1] : NULL;
            if (!p || !p->bound) { sqlite3_finalize(st); return set_diag(&s->d, "07002", 0, "parameter not bound"); }
            rc = bind_one(st, i, p);
            if (rc != SQLITE_OK) { sqlite3_finalize(st); return sqlite_diag(s, rc); }
        }
        pbase += np;
        rc = sqlite3_step(st);
        if (rc == SQLITE_ROW) {
            if (s->st) sqlite3_finalize(s->st);
            s->st = st;
            s->has_row = s->pending_row = 1;
            continue;
        }
        if (rc != SQLITE_DONE) {
            SQLRETURN r = sqlite_diag(s, rc);
            sqlite3_finalize(st);
            return r;
        }
        if (sqlite3_column_count(st) == 0) {
            s->rowcount = sqlite3_changes(s->c->db);
            sqlite3_finalize(st);
        } else {
            if (s->st) sqlite3_finalize(s->st);
            sqlite3_reset(st);
            s->st = st;
            s->done = 1;
        }
    }
    s->ncols = s->st ? sqlite3_column_count(s->st) : 0;
    if (s->ncols > MAXCOLS) s->ncols = MAXCOLS;
    s->getdata_col = -1;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLExecDirect(SQLHSTMT h, SQLCHAR *sql, SQLINTEGER len)
{
    SQLPrepare(h, sql, len);
    return SQLExecute(h);
}

SQLRETURN SQL_API SQLNumResultCols(SQLHSTMT h, SQLSMALLINT *n)
{
    *n = (SQLSMALLINT)((stmt *)h)->ncols;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLRowCount(SQLHSTMT h, SQLLEN *n)
{
    *n = ((stmt *)h)->rowcount;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLMoreResults(SQLHSTMT h)
{
    (void)h;
    return SQL_NO_DATA;
}

/* the SQL type of a result column, as Access would report it */
static SQLSMALLINT col_type(stmt *s, int i)
{
    const char *decl;
    if (s->coltypes_known & 1) return s->coltype[i];
    for (int k = 0; k < s->ncols; k++) {
        SQLSMALLINT t = SQL_VARCHAR;
        decl = sqlite3_column_decltype(s->st, k);
        if (decl) {
            if (strcasestr(decl, "SMALLINT")) t = SQL_SMALLINT;
            else if (strcasestr(decl, "INT")) t = SQL_INTEGER;
            else if (strcasestr(decl, "BIT")) t = SQL_BIT;
            else if (strcasestr(decl, "DATE") || strcasestr(decl, "TIME")) t = SQL_TYPE_TIMESTAMP;
            else if (strcasestr(decl, "REAL") || strcasestr(decl, "FLOA") || strcasestr(decl, "DOUB")) t = SQL_DOUBLE;
        } else if (s->has_row) {
            int vt = sqlite3_column_type(s->st, k);
            t = vt == SQLITE_INTEGER ? SQL_INTEGER : vt == SQLITE_FLOAT ? SQL_DOUBLE : SQL_VARCHAR;
        } else if (strcasestr(sqlite3_column_name(s->st, k), "COUNT(")) {
            t = SQL_INTEGER;
        }
        s->coltype[k] = t;
    }
    s->coltypes_known |= 1;
    return s->coltype[i];
}

static SQLLEN col_size(SQLSMALLINT t)
{
    switch (t) {
    case SQL_INTEGER: return 10;
    case SQL_SMALLINT: return 5;
    case SQL_BIT: return 1;
    case SQL_TYPE_TIMESTAMP: return 19;
    case SQL_DOUBLE: return 15;
    }
    return 255;
}

SQLRETURN SQL_API SQLDescribeCol(SQLHSTMT h, SQLUSMALLINT col, SQLCHAR *name, SQLSMALLINT buflen, SQLSMALLINT *namelen,
                                 SQLSMALLINT *type, SQLULEN *size, SQLSMALLINT *digits, SQLSMALLINT *nullable)
{
    stmt *s = h;
    SQLSMALLINT t;
    if (col < 1 || col > s->ncols) return set_diag(&s->d, "07009", 0, "invalid column number");
    t = col_type(s, col - 1);
    copy_out(sqlite3_column_name(s->st, col - 1), name, buflen, namelen);
    if (type) *type = t;
    if (size) *size = (SQLULEN)col_size(t);
    if (digits) *digits = 0;
    if (nullable) *nullable = SQL_NULLABLE_UNKNOWN;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLColAttribute(SQLHSTMT h, SQLUSMALLINT col, SQLUSMALLINT field, SQLPOINTER charattr,
                                  SQLSMALLINT buflen, SQLSMALLINT *strlen_, SQLLEN *num)
{
    stmt *s = h;
    SQLSMALLINT t;
    const char *str = NULL;
    SQLLEN v = 0;
    if (field == SQL_DESC_COUNT) { if (num) *num = s->ncols; return SQL_SUCCESS; }
    if (col < 1 || col > s->ncols) return set_diag(&s->d, "07009", 0, "invalid column number");
    t = col_type(s, col - 1);
    switch (field) {
    case SQL_DESC_CONCISE_TYPE: case SQL_DESC_TYPE:
        v = t; break;
    case SQL_DESC_LENGTH: case SQL_DESC_PRECISION: case SQL_DESC_DISPLAY_SIZE: case SQL_COLUMN_LENGTH:
    case SQL_COLUMN_PRECISION:
        v = col_size(t); break;
    case SQL_DESC_OCTET_LENGTH:
        v = t == SQL_INTEGER ? 4 : t == SQL_SMALLINT ? 2 : t == SQL_BIT ? 1 : t == SQL_TYPE_TIMESTAMP ? 16 : t == SQL_DOUBLE ? 8 : 255;
        break;
    case SQL_DESC_SCALE: case SQL_COLUMN_SCALE: v = 0; break;
    case SQL_DESC_UNSIGNED: v = (t == SQL_BIT) ? SQL_TRUE : SQL_FALSE; break;
    case SQL_DESC_NULLABLE: case SQL_COLUMN_NULLABLE: v = SQL_NULLABLE_UNKNOWN; break;
    case SQL_DESC_UPDATABLE: v = SQL_ATTR_READWRITE_UNKNOWN; break;
    case SQL_DESC_AUTO_UNIQUE_VALUE: case SQL_DESC_CASE_SENSITIVE: case SQL_DESC_FIXED_PREC_SCALE: v = SQL_FALSE; break;
    case SQL_DESC_SEARCHABLE: v = SQL_PRED_SEARCHABLE; break;
    case SQL_DESC_UNNAMED: v = SQL_NAMED; break;
    case SQL_DESC_NUM_PREC_RADIX: v = (t == SQL_INTEGER || t == SQL_SMALLINT) ? 10 : 0; break;
    case SQL_DESC_NAME: case SQL_DESC_LABEL: case SQL_COLUMN_NAME:
        str = sqlite3_column_name(s->st, col - 1); break;
    case SQL_DESC_BASE_COLUMN_NAME:
        str = sqlite3_column_origin_name(s->st, col - 1);
        if (!str) str = sqlite3_column_name(s->st, col - 1);
        break;
    case SQL_DESC_BASE_TABLE_NAME: case SQL_DESC_TABLE_NAME:
        str = sqlite3_column_table_name(s->st, col - 1);
        if (!str) str = "";
        break;
    case SQL_DESC_TYPE_NAME:
        str = t == SQL_INTEGER ? "INTEGER" : t == SQL_SMALLINT ? "SMALLINT" : t == SQL_BIT ? "BIT" :
              t == SQL_TYPE_TIMESTAMP ? "DATETIME" : t == SQL_DOUBLE ? "DOUBLE" : "VARCHAR";
        break;
    case SQL_DESC_CATALOG_NAME: case SQL_DESC_SCHEMA_NAME: case SQL_DESC_LITERAL_PREFIX:
    case SQL_DESC_LITERAL_SUFFIX: case SQL_DESC_LOCAL_TYPE_NAME:
        str = ""; break;
    default:
        return set_diag(&s->d, "HY091", 0, "descriptor field not supported");
    }
    if (str) copy_out(str, charattr, buflen, strlen_);
    else if (num) *num = v;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLFetch(SQLHSTMT h)
{
    stmt *s = h;
    int rc;
    if (!s->st || s->done) return SQL_NO_DATA;
    col_type(s, 0);                  /* fix the column types from the first row */
    memset(s->getdata_off, 0, sizeof s->getdata_off);
    s->getdata_col = -1;
    if (s->pending_row) { s->pending_row = 0; return SQL_SUCCESS; }
    rc = sqlite3_step(s->st);
    if (rc == SQLITE_ROW) return SQL_SUCCESS;
    s->done = 1;
    sqlite3_reset(s->st);
    if (rc == SQLITE_DONE) return SQL_NO_DATA;
    return sqlite_diag(s, rc);
}

/* hands out text in pieces when the buffer is short, as ODBC's SQLGetData does */
static SQLRETURN put_text(stmt *s, int col, const unsigned char *txt, SQLSMALLINT ctype, SQLPOINTER buf, SQLLEN buflen, SQLLEN *ind)
{
    SQLLEN off = s->getdata_off[col], total, avail, n;
    if (ctype == SQL_C_WCHAR) {
        SQLWCHAR *w;
        total = utf8_to_w(txt, NULL);
        w = malloc((total + 1) * sizeof(SQLWCHAR));
        utf8_to_w(txt, w);
        if (off > 0 && off >= total) { free(w); return SQL_NO_DATA; }
        avail = total - off;
        if (ind) *ind = avail * (SQLLEN)sizeof(SQLWCHAR);
        n = buflen / (SQLLEN)sizeof(SQLWCHAR) - 1;
        if (n < 0) n = 0;
        if (n > avail) n = avail;
        if (buf && buflen >= (SQLLEN)sizeof(SQLWCHAR)) {
            memcpy(buf, w + off, n * sizeof(SQLWCHAR));
            ((SQLWCHAR *)buf)[n] = 0;
        }
        free(w);
    } else {
        total = (SQLLEN)strlen((const char *)txt);
        if (off > 0 && off >= total) return SQL_NO_DATA;
        avail = total - off;
        if (ind) *ind = avail;
        n = buflen - 1;
        if (n < 0) n = 0;
        if (n > avail) n = avail;
        if (buf && buflen >= 1) {
            memcpy(buf, txt + off, n);
            ((char *)buf)[n] = 0;
        }
    }
    s->getdata_off[col] = off + (n > 0 ? n : 0) + (avail == 0 ? 1 : 0);
    if (n < avail) {
        set_diag(&s->d, "01004", 0, "string data, right truncated");
        return SQL_SUCCESS_WITH_INFO;
    }
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLGetData(SQLHSTMT h, SQLUSMALLINT col, SQLSMALLINT ctype, SQLPOINTER buf, SQLLEN buflen, SQLLEN *ind)
{
    stmt *s = h;
    int c = col - 1, vt;
    SQLSMALLINT t;
    if (!s->st || s->done || s->pending_row) return set_diag(&s->d, "24000", 0, "no current row");
    if (col < 1 || col > s->ncols) return set_diag(&s->d, "07009", 0, "invalid column number");
    t = col_type(s, c);
    vt = sqlite3_column_type(s->st, c);
    if (vt == SQLITE_NULL) {
        if (!ind) return set_diag(&s->d, "22002", 0, "indicator variable required");
        if (s->getdata_off[c]) return SQL_NO_DATA;
        s->getdata_off[c] = 1;
        *ind = SQL_NULL_DATA;
        return SQL_SUCCESS;
    }
    if (ctype == SQL_C_DEFAULT) {
        ctype = t == SQL_INTEGER ? SQL_C_SLONG : t == SQL_SMALLINT ? SQL_C_SSHORT : t == SQL_BIT ? SQL_C_BIT :
                t == SQL_TYPE_TIMESTAMP ? SQL_C_TYPE_TIMESTAMP : t == SQL_DOUBLE ? SQL_C_DOUBLE : SQL_C_CHAR;
    }
    switch (ctype) {
    case SQL_C_CHAR: case SQL_C_WCHAR: {
        const unsigned char *txt = sqlite3_column_text(s->st, c);
        char tmp[32];
        if (t == SQL_BIT) { snprintf(tmp, sizeof tmp, "%d", sqlite3_column_int(s->st, c) != 0); txt = (unsigned char *)tmp; }
        return put_text(s, c, txt ? txt : (const unsigned char *)"", ctype, buf, buflen, ind);
    }
    case SQL_C_SLONG: case SQL_C_LONG: case SQL_C_ULONG:
        *(SQLINTEGER *)buf = sqlite3_column_int(s->st, c); if (ind) *ind = 4; break;
    case SQL_C_SSHORT: case SQL_C_SHORT: case SQL_C_USHORT:
        *(SQLSMALLINT *)buf = (SQLSMALLINT)sqlite3_column_int(s->st, c); if (ind) *ind = 2; break;
    case SQL_C_BIT:
        *(unsigned char *)buf = sqlite3_column_int(s->st, c) != 0; if (ind) *ind = 1; break;
    case SQL_C_UTINYINT: case SQL_C_STINYINT: case SQL_C_TINYINT:
        *(unsigned char *)buf = (unsigned char)sqlite3_column_int(s->st, c); if (ind) *ind = 1; break;
    case SQL_C_SBIGINT: case SQL_C_UBIGINT:
        *(SQLBIGINT *)buf = sqlite3_column_int64(s->st, c); if (ind) *ind = 8; break;
    case SQL_C_DOUBLE:
        *(SQLDOUBLE *)buf = sqlite3_column_double(s->st, c); if (ind) *ind = 8; break;
    case SQL_C_FLOAT:
        *(SQLREAL *)buf = (SQLREAL)sqlite3_column_double(s->st, c); if (ind) *ind = 4; break;
    case SQL_C_TYPE_TIMESTAMP: case SQL_C_TIMESTAMP:
        if (!text_to_ts((const char *)sqlite3_column_text(s->st, c), buf))
            return set_diag(&s->d, "22018", 0, "value is not a datetime");
        if (ind) *ind = sizeof(SQL_TIMESTAMP_STRUCT);
        break;
    case SQL_C_BINARY: case SQL_C_GUID: {
        int n = sqlite3_column_bytes(s->st, c);
        const void *b = sqlite3_column_blob(s->st, c);
        if (s->getdata_off[c]) return SQL_NO_DATA;
        memcpy(buf, b, n < buflen ? n : (int)buflen);
        if (ind) *ind = n;
        s->getdata_off[c] = 1;
        break;
    }
    default:
        return set_diag(&s->d, "HY003", 0, "C type not supported");
    }
    return SQL_SUCCESS;
}

/* ---------- diagnostics out ---------- */

SQLRETURN SQL_API SQLGetDiagRec(SQLSMALLINT type, SQLHANDLE h, SQLSMALLINT rec, SQLCHAR *state, SQLINTEGER *native,
                                SQLCHAR *msg, SQLSMALLINT buflen, SQLSMALLINT *msglen)
{
    diag *d = handle_diag(type, h);
    if (!d) return SQL_INVALID_HANDLE;
    if (rec != 1 || !d->set) return SQL_NO_DATA;
    if (state) memcpy(state, d->state, 6);
    if (native) *native = d->native;
    copy_out(d->msg, msg, buflen, msglen);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLGetDiagField(SQLSMALLINT type, SQLHANDLE h, SQLSMALLINT rec, SQLSMALLINT field, SQLPOINTER info,
                                  SQLSMALLINT buflen, SQLSMALLINT *len)
{
    diag *d = handle_diag(type, h);
    if (!d) return SQL_INVALID_HANDLE;
    if (rec == 0) {
        if (field == SQL_DIAG_NUMBER) { *(SQLINTEGER *)info = d->set ? 1 : 0; return SQL_SUCCESS; }
        if (field == SQL_DIAG_ROW_COUNT && type == SQL_HANDLE_STMT) { *(SQLLEN *)info = ((stmt *)h)->rowcount; return SQL_SUCCESS; }
        if (field == SQL_DIAG_RETURNCODE) { *(SQLRETURN *)info = d->set ? SQL_ERROR : SQL_SUCCESS; return SQL_SUCCESS; }
        return SQL_NO_DATA;
    }
    if (rec != 1 || !d->set) return SQL_NO_DATA;
    switch (field) {
    case SQL_DIAG_SQLSTATE: copy_out(d->state, info, buflen, len); return SQL_SUCCESS;
    case SQL_DIAG_NATIVE: *(SQLINTEGER *)info = d->native; return SQL_SUCCESS;
    case SQL_DIAG_MESSAGE_TEXT: copy_out(d->msg, info, buflen, len); return SQL_SUCCESS;
    case SQL_DIAG_CLASS_ORIGIN: case SQL_DIAG_SUBCLASS_ORIGIN: copy_out("ISO 9075", info, buflen, len); return SQL_SUCCESS;
    case SQL_DIAG_CONNECTION_NAME: case SQL_DIAG_SERVER_NAME: copy_out("", info, buflen, len); return SQL_SUCCESS;
    }
    return SQL_NO_DATA;
}
