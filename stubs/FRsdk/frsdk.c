/* Stand-in for the native FRsdk face recognition engine under DranetecFRsdk's managed classes,
 * which can't be had here; built with gcc as libfrsdk.so next to DranetecFRsdk.dll. Flat functions
 * over 8-bit grey images (one byte a pixel, rows without padding), with the face finding and
 * matching of stubs/FaceImage; its correlate scores two templates. */
#include <math.h>
#include <stdlib.h>
#include "../FaceImage/face_image.h"

typedef struct { point pos; float width, confidence, rotation_angle; } face_location;
typedef struct { point first, second; float first_confidence, second_confidence; } eyes_location;
typedef struct {
    float width, height, eye_distance, center_x, center_y, roll, brightness, contrast, sharpness,
        light_balance, hot_spots, background, eye_darkness, mouth_darkness, faces;
} measures;

int frsdk_features(void)
{
    return CROP_CELLS;
}

/* A face's position is its middle; its confidence grows with its contrast. */
int frsdk_find_faces(const uint8_t *pixels, uint32_t width, uint32_t height, face_location *faces, int max)
{
    grey_image image = { pixels, width, height, width };
    face_box face;
    double mean;
    if (max < 1 || !find_face(&image, &face))
        return 0;
    double spread = deviation(&image, face.left, face.top, face.left + face.width, face.top + face.height, &mean);
    faces[0] = (face_location){ { face.left + face.width / 2, face.top + face.height / 2 }, face.width, spread > 64 ? 1 : spread / 64, 0 };
    return 1;
}

/* The face is taken as a third taller than wide; an eye's confidence is how much darker it is
 * than the skin around it. */
int frsdk_find_eyes(const uint8_t *pixels, uint32_t width, uint32_t height, const face_location *face, eyes_location *eyes)
{
    grey_image image = { pixels, width, height, width };
    float face_height = face->width * 4 / 3;
    face_box box = { face->pos.x - face->width / 2, face->pos.y - face_height / 2, face->width, face_height };
    estimate_eyes(&box, &eyes->first, &eyes->second);
    float radius = (eyes->second.x - eyes->first.x) / 3;
    if (!find_eyes(&image, &eyes->first, &eyes->second))
        return 0;
    double skin, first, second;
    deviation(&image, eyes->first.x - radius, eyes->first.y - radius, eyes->second.x + radius, eyes->second.y + radius, &skin);
    deviation(&image, eyes->first.x - 2, eyes->first.y - 2, eyes->first.x + 2, eyes->first.y + 2, &first);
    deviation(&image, eyes->second.x - 2, eyes->second.y - 2, eyes->second.x + 2, eyes->second.y + 2, &second);
    eyes->first_confidence = fmax(0, fmin(1, (skin - first) / 128));
    eyes->second_confidence = fmax(0, fmin(1, (skin - second) / 128));
    return 1;
}

/* Measures the portrait around the eyes: the face is the square one eye distance either side of
 * their middle, from one above them to one and a half below. */
void frsdk_analyze(const uint8_t *pixels, uint32_t width, uint32_t height, const eyes_location *eyes, measures *portrait)
{
    grey_image image = { pixels, width, height, width };
    point first = eyes->first, second = eyes->second;
    float distance = hypotf(second.x - first.x, second.y - first.y);
    float x = (first.x + second.x) / 2, y = (first.y + second.y) / 2, eye = distance / 8;
    double mean, left, right, first_eye, second_eye, mouth, border;
    double gradient = 0, hot = 0, count = 0;
    portrait->width = width;
    portrait->height = height;
    portrait->eye_distance = distance;
    portrait->center_x = x;
    portrait->center_y = y;
    portrait->roll = atan2f(second.y - first.y, second.x - first.x) * 180 / (float)M_PI;
    portrait->contrast = deviation(&image, x - distance, y - distance, x + distance, y + 1.5f * distance, &mean);
    portrait->brightness = mean;
    deviation(&image, x - distance, y - distance, x, y + 1.5f * distance, &left);
    deviation(&image, x, y - distance, x + distance, y + 1.5f * distance, &right);
    portrait->light_balance = fabs(left - right);
    for (float row = y - distance; row <= y + 1.5f * distance; row++) {
        for (float column = x - distance; column <= x + distance; column++) {
            int value = grey_pixel(&image, column, row);
            gradient += abs(value - grey_pixel(&image, column + 1, row)) + abs(value - grey_pixel(&image, column, row + 1));
            hot += value >= 250;
            count++;
        }
    }
    portrait->sharpness = gradient / count;
    portrait->hot_spots = hot / count;
    portrait->background = deviation(&image, 0, 0, width - 1, 2, &border);
    deviation(&image, first.x - eye, first.y - eye, first.x + eye, first.y + eye, &first_eye);
    deviation(&image, second.x - eye, second.y - eye, second.x + eye, second.y + eye, &second_eye);
    portrait->eye_darkness = mean - (first_eye + second_eye) / 2;
    deviation(&image, x - distance / 2, y + distance, x + distance / 2, y + 1.4f * distance, &mouth);
    portrait->mouth_darkness = mean - mouth;
    face_box face;
    portrait->faces = find_face(&image, &face);
}

/* The template of the eyes' crop; 0 when the crop is flat. */
int frsdk_template(const uint8_t *pixels, uint32_t width, uint32_t height, const eyes_location *eyes, float *cells)
{
    grey_image image = { pixels, width, height, width };
    return eye_crop(&image, eyes->first, eyes->second, cells);
}
