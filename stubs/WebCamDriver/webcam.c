/* Stand-in for the webcam driver library Processing.Network.WebCam.x64.dll (a device driver, not available
 * here), with the WebCamlib_/WebCamLib_ functions that the WebCam program's LibraryAccess imports. It keeps what
 * it is given: per camera the source name and URL, video mode, audio gain and channels; the supplemental
 * key/value save data; the click callback. The numbers of cameras and microphones come from the variables
 * WEBCAM_STANDIN_CAMERAS and WEBCAM_STANDIN_MICROPHONES, the sources it finds from WEBCAM_STANDIN_SOURCES
 * (names split by ';'), and its settings file lies in the folder WEBCAM_STANDIN_SETTINGS. No tray icon and no
 * virtual cameras: the program's code runs over it. Built on Linux beside the tests (tests/Apps.Tests). */
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_TEXT 512

typedef struct {
	int gain, channels, mode;
	char name[MAX_TEXT], url[MAX_TEXT];
} camera_t;

typedef struct data_t {
	char *key, *value;
	struct data_t *next;
} data_t;

typedef struct {
	int cameras, microphones;
	camera_t *camera;
	data_t *data;
	char error[MAX_TEXT];
} instance_t;

typedef struct {
	unsigned count;
	char **names;
} found_t;

static void (*on_clicked)(int);

static int setting(const char *name) {
	const char *value = getenv(name);
	return value ? atoi(value) : 0;
}

static camera_t *camera(instance_t *p, int channel) {
	if (channel < 0 || channel >= p->cameras) {
		snprintf(p->error, MAX_TEXT, "No camera %d: there are %d.", channel, p->cameras);
		return NULL;
	}
	return &p->camera[channel];
}

static void copy(char *to, const char *from) {
	snprintf(to, MAX_TEXT, "%s", from ? from : "");
}

static FILE *settings_file(instance_t *p, const char *mode) {
	char path[MAX_TEXT];
	const char *folder = getenv("WEBCAM_STANDIN_SETTINGS");
	if (!folder) {
		copy(p->error, "No settings folder.");
		return NULL;
	}
	snprintf(path, MAX_TEXT, "%s/webcam-settings.txt", folder);
	FILE *file = fopen(path, mode);
	if (!file)
		snprintf(p->error, MAX_TEXT, "Can't open %s.", path);
	return file;
}

void *WebCamlib_create(void *hInst, void *hWnd, void *hIcon, void *hrsrc) {
	instance_t *p = calloc(1, sizeof(instance_t));
	p->cameras = setting("WEBCAM_STANDIN_CAMERAS");
	p->microphones = setting("WEBCAM_STANDIN_MICROPHONES");
	p->camera = calloc(p->cameras > 0 ? p->cameras : 1, sizeof(camera_t));
	for (int i = 0; i < p->cameras; i++) {
		p->camera[i].gain = INT_MAX;
		p->camera[i].channels = -1;
	}
	return p;
}

void WebCamlib_destroy(instance_t *p) {
	while (p->data) {
		data_t *next = p->data->next;
		free(p->data->key);
		free(p->data->value);
		free(p->data);
		p->data = next;
	}
	free(p->camera);
	free(p);
}

const char *WebCamlib_error(instance_t *p) { return p->error; }
int WebCamLib_number_of_cameras(instance_t *p) { return p->cameras; }
int WebCamLib_number_of_microphones(instance_t *p) { return p->microphones; }

#define SETTER_GETTER(field, set_name, get_name) \
	int set_name(instance_t *p, int channel, int value) { \
		camera_t *c = camera(p, channel); \
		return c ? (c->field = value, 1) : 0; \
	} \
	int get_name(instance_t *p, int channel, int *value) { \
		camera_t *c = camera(p, channel); \
		return c ? (*value = c->field, 1) : 0; \
	}

SETTER_GETTER(gain, WebCamLib_set_audio_gain_dB, WebCamLib_get_audio_gain_dB)
SETTER_GETTER(channels, WebCamLib_set_audio_channels, WebCamLib_get_audio_channels)
SETTER_GETTER(mode, WebCamLib_set_video_mode, WebCamLib_get_video_mode)

int WebCamLib_set_source(instance_t *p, int channel, const char *name, const char *url) {
	camera_t *c = camera(p, channel);
	if (!c)
		return 0;
	copy(c->name, name);
	copy(c->url, url);
	return 1;
}

int WebCamLib_get_source(instance_t *p, int channel, const char **name, const char **url) {
	camera_t *c = camera(p, channel);
	if (!c)
		return 0;
	*name = c->name;
	*url = c->url;
	return 1;
}

found_t *WebCamLib_find_sources(instance_t *p, unsigned *count) {
	found_t *found = calloc(1, sizeof(found_t));
	const char *list = getenv("WEBCAM_STANDIN_SOURCES");
	char *names = strdup(list ? list : "");
	for (char *name = strtok(names, ";"); name; name = strtok(NULL, ";")) {
		found->names = realloc(found->names, (found->count + 1) * sizeof(char *));
		found->names[found->count++] = strdup(name);
	}
	free(names);
	*count = found->count;
	return found;
}

const char *WebCamLib_get_found_source_name(found_t *found, unsigned index) {
	return index < found->count ? found->names[index] : NULL;
}

int WebCamLib_find_free(instance_t *p, found_t *found) {
	for (unsigned i = 0; i < found->count; i++)
		free(found->names[i]);
	free(found->names);
	free(found);
	return 1;
}

void WebCamLib_set_supplemental_savedata(instance_t *p, const char *key, const char *value) {
	data_t *d = p->data;
	while (d && strcmp(d->key, key) != 0)
		d = d->next;
	if (!d) {
		d = calloc(1, sizeof(data_t));
		d->key = strdup(key);
		d->next = p->data;
		p->data = d;
	}
	free(d->value);
	d->value = strdup(value);
}

const char *WebCamLib_get_supplemental_savedata(instance_t *p, const char *key) {
	for (data_t *d = p->data; d; d = d->next)
		if (strcmp(d->key, key) == 0)
			return d->value;
	return "";
}

/* One line a camera (up to maximum): mode, gain, channels, then name and URL on lines of their own; then a
 * line "key=value" for each piece of save data. */
int WebCamLib_save_settings(instance_t *p, int maximum) {
	FILE *file = settings_file(p, "w");
	if (!file)
		return 0;
	int count = maximum < p->cameras ? maximum : p->cameras;
	fprintf(file, "%d\n", count);
	for (int i = 0; i < count; i++)
		fprintf(file, "%d %d %d\n%s\n%s\n", p->camera[i].mode, p->camera[i].gain, p->camera[i].channels, p->camera[i].name, p->camera[i].url);
	for (data_t *d = p->data; d; d = d->next)
		fprintf(file, "%s=%s\n", d->key, d->value);
	fclose(file);
	return 1;
}

static int read_line(FILE *file, char *line) {
	if (!fgets(line, MAX_TEXT, file))
		return 0;
	line[strcspn(line, "\n")] = 0;
	return 1;
}

int WebCamLib_load_settings(instance_t *p, int maximum) {
	char line[MAX_TEXT];
	int count = 0;
	FILE *file = settings_file(p, "r");
	if (!file)
		return 0;
	if (read_line(file, line))
		count = atoi(line);
	for (int i = 0; i < count && read_line(file, line); i++) {
		camera_t c;
		if (sscanf(line, "%d %d %d", &c.mode, &c.gain, &c.channels) != 3 || !read_line(file, c.name) || !read_line(file, c.url))
			break;
		if (i < maximum && i < p->cameras)
			p->camera[i] = c;
	}
	while (read_line(file, line)) {
		char *equals = strchr(line, '=');
		if (equals) {
			*equals = 0;
			WebCamLib_set_supplemental_savedata(p, line, equals + 1);
		}
	}
	fclose(file);
	return 1;
}

void WebCamLib_set_click_callback(void (*clicked)(int)) { on_clicked = clicked; }

void WebCamLib_taskbar_restarted(instance_t *p) {}
