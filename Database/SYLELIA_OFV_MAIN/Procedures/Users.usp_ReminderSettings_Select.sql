-- The download-reminder reports' limits (days).
SELECT CardGreen, CardAmber, VUGreen, VUAmber FROM tblReminderSettings;
