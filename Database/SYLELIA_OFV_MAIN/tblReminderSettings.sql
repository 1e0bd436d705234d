-- The download-reminder reports' limits in days since the last download: up to Green is green, up to Amber is
-- amber, beyond is red; for driver cards and vehicle units. One row.
CREATE TABLE tblReminderSettings (
    CardGreen INT NOT NULL,
    CardAmber INT NOT NULL,
    VUGreen INT NOT NULL,
    VUAmber INT NOT NULL
);
INSERT INTO tblReminderSettings (CardGreen, CardAmber, VUGreen, VUAmber) VALUES (21, 28, 60, 90);
